namespace TelvaRia
{
    public class frmSRTAG_Unlock : frmCommandPanel
    {
        public frmSRTAG_Unlock()
            : base("ISO14443A → SRTAG → NDEF → Unlock", "")
        {
        }
    }
}
