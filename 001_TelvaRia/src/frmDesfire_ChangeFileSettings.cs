namespace TelvaRia
{
    public class frmDesfire_ChangeFileSettings : frmCommandPanel
    {
        public frmDesfire_ChangeFileSettings()
            : base("ISO14443A → Mifare Desfire EV1 → Application Level → Change File Settings", "")
        {
        }
    }
}
