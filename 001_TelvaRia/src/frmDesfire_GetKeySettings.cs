namespace TelvaRia
{
    public class frmDesfire_GetKeySettings : frmCommandPanel
    {
        public frmDesfire_GetKeySettings()
            : base("ISO14443A → Mifare Desfire EV1 → PICC Level → Get Key Settings", "")
        {
        }
    }
}
