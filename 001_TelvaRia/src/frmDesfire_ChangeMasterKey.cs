namespace TelvaRia
{
    public class frmDesfire_ChangeMasterKey : frmCommandPanel
    {
        public frmDesfire_ChangeMasterKey()
            : base("ISO14443A → Mifare Desfire EV1 → Security Level → Change Master Key", "")
        {
        }
    }
}
