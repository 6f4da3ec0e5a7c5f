namespace TelvaRia
{
    public class frmISO14443B_APDU : frmCommandPanel
    {
        public frmISO14443B_APDU()
            : base("ISO14443B → Standard → APDU(T=CL)", "")
        {
        }
    }
}
