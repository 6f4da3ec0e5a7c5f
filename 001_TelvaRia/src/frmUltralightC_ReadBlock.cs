namespace TelvaRia
{
    public class frmUltralightC_ReadBlock : frmCommandPanel
    {
        public frmUltralightC_ReadBlock()
            : base("ISO14443A → Mifare Ultralight C → Read Page", "")
        {
        }
    }
}
