namespace TelvaRia
{
    public class frmSRTAG_ChangeKey : frmCommandPanel
    {
        public frmSRTAG_ChangeKey()
            : base("ISO14443A → SRTAG → NDEF → Change Key", "")
        {
        }
    }
}
