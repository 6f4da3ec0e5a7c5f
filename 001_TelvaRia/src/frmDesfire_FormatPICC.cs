namespace TelvaRia
{
    public class frmDesfire_FormatPICC : frmCommandPanel
    {
        public frmDesfire_FormatPICC()
            : base("ISO14443A → Mifare Desfire EV1 → PICC Level → Format PICC", "")
        {
        }
    }
}
