namespace TelvaRia
{
    public class frmDesfire_FreeMemory : frmCommandPanel
    {
        public frmDesfire_FreeMemory()
            : base("ISO14443A → Mifare Desfire EV1 → PICC Level → Free Memory", "")
        {
        }
    }
}
