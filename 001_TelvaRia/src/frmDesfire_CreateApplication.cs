namespace TelvaRia
{
    public class frmDesfire_CreateApplication : frmCommandPanel
    {
        public frmDesfire_CreateApplication()
            : base("ISO14443A → Mifare Desfire EV1 → PICC Level → Create Application", "")
        {
        }
    }
}
