namespace TelvaRia
{
    public class frmUltralight_WriteBlock : frmCommandPanel
    {
        public frmUltralight_WriteBlock()
            : base("ISO14443A → Mifare Ultralight → Write Page", "")
        {
        }
    }
}
