namespace TelvaRia
{
    public class frmUltralight_ReadBlock : frmCommandPanel
    {
        public frmUltralight_ReadBlock()
            : base("ISO14443A → Mifare Ultralight → Read Page", "")
        {
        }
    }
}
