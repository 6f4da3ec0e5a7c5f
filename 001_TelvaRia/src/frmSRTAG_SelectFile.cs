namespace TelvaRia
{
    public class frmSRTAG_SelectFile : frmCommandPanel
    {
        public frmSRTAG_SelectFile()
            : base("ISO14443A → SRTAG → Select File", "")
        {
        }
    }
}
