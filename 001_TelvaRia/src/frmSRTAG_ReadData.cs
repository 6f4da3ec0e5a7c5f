namespace TelvaRia
{
    public class frmSRTAG_ReadData : frmCommandPanel
    {
        public frmSRTAG_ReadData()
            : base("ISO14443A → SRTAG → Read Data", "")
        {
        }
    }
}
