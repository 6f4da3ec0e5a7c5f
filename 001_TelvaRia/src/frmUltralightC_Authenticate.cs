namespace TelvaRia
{
    public class frmUltralightC_Authenticate : frmCommandPanel
    {
        public frmUltralightC_Authenticate()
            : base("ISO14443A → Mifare Ultralight C → Authenticate", "")
        {
        }
    }
}
