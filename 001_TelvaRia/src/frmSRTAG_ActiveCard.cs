namespace TelvaRia
{
    public class frmSRTAG_ActiveCard : frmCommandPanel
    {
        public frmSRTAG_ActiveCard()
            : base("ISO14443A → SRTAG → Active Card", "")
        {
        }
    }
}
