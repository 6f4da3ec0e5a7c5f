namespace TelvaRia
{
    public class frmDesfire_SelectApplication : frmCommandPanel
    {
        public frmDesfire_SelectApplication()
            : base("ISO14443A → Mifare Desfire EV1 → PICC Level → Select Application", "")
        {
        }
    }
}
