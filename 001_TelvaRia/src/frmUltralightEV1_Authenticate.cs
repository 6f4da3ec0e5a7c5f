namespace TelvaRia
{
    public class frmUltralightEV1_Authenticate : frmCommandPanel
    {
        public frmUltralightEV1_Authenticate()
            : base("ISO14443A → Mifare Ultralight EV1 → Authenticate", "")
        {
        }
    }
}
