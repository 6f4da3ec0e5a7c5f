namespace TelvaRia
{
    public class frmISO7816_APDU : frmCommandPanel
    {
        public frmISO7816_APDU()
            : base("ISO7816 → Standard → APDU", "")
        {
        }
    }
}
