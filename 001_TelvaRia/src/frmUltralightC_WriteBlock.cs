namespace TelvaRia
{
    public class frmUltralightC_WriteBlock : frmCommandPanel
    {
        public frmUltralightC_WriteBlock()
            : base("ISO14443A → Mifare Ultralight C → Write Page", "")
        {
        }
    }
}
