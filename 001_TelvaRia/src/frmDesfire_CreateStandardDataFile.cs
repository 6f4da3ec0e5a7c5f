namespace TelvaRia
{
    public class frmDesfire_CreateStandardDataFile : frmCommandPanel
    {
        public frmDesfire_CreateStandardDataFile()
            : base("ISO14443A → Mifare Desfire EV1 → Application Level → Create Standard Data File", "")
        {
        }
    }
}
