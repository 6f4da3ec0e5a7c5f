namespace TelvaRia
{
    public class frmDesfire_ChangeKey : frmCommandPanel
    {
        public frmDesfire_ChangeKey()
            : base("ISO14443A → Mifare Desfire EV1 → Security Level → Change Key", "")
        {
        }
    }
}
