namespace TelvaRia
{
    public class frmDesfire_GetKeyVersion : frmCommandPanel
    {
        public frmDesfire_GetKeyVersion()
            : base("ISO14443A → Mifare Desfire EV1 → Security Level → Key Version", "")
        {
        }
    }
}
