namespace TelvaRia
{
    public class frmDesfire_Authenticate : frmCommandPanel
    {
        public frmDesfire_Authenticate()
            : base("ISO14443A → Mifare Desfire EV1 → Security Level → Authenticate", "")
        {
        }
    }
}
