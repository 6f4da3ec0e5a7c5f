namespace TelvaRia
{
    public class frmSRTAG_Lock : frmCommandPanel
    {
        public frmSRTAG_Lock()
            : base("ISO14443A → SRTAG → NDEF → Lock", "")
        {
        }
    }
}
