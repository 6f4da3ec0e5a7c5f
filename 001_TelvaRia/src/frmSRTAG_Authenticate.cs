namespace TelvaRia
{
    public class frmSRTAG_Authenticate : frmCommandPanel
    {
        public frmSRTAG_Authenticate()
            : base("ISO14443A → SRTAG → NDEF → Authentication", "")
        {
        }
    }
}
