namespace TelvaRia
{
    public class frmDesfire_CreateValueFile : frmCommandPanel
    {
        public frmDesfire_CreateValueFile()
            : base("ISO14443A → Mifare Desfire EV1 → Application Level → Create Value File", "")
        {
        }
    }
}
