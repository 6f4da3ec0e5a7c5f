namespace TelvaRia
{
    public class frmDesfire_GetVersion : frmCommandPanel
    {
        public frmDesfire_GetVersion()
            : base("ISO14443A → Mifare Desfire EV1 → PICC Level → Get Version", "")
        {
        }
    }
}
