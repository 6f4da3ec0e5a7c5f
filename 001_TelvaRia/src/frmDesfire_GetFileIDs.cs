namespace TelvaRia
{
    public class frmDesfire_GetFileIDs : frmCommandPanel
    {
        public frmDesfire_GetFileIDs()
            : base("ISO14443A → Mifare Desfire EV1 → Application Level → Get File IDs", "")
        {
        }
    }
}
