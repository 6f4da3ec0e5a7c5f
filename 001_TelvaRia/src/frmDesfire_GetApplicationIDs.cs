namespace TelvaRia
{
    public class frmDesfire_GetApplicationIDs : frmCommandPanel
    {
        public frmDesfire_GetApplicationIDs()
            : base("ISO14443A → Mifare Desfire EV1 → PICC Level → Get Application IDs", "")
        {
        }
    }
}
