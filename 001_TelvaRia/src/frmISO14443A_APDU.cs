namespace TelvaRia
{
    public class frmISO14443A_APDU : frmCommandPanel
    {
        public frmISO14443A_APDU()
            : base("ISO14443A → Standard → APDU(T=CL)", "")
        {
        }
    }
}
