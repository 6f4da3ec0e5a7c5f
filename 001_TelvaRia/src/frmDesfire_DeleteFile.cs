namespace TelvaRia
{
    public class frmDesfire_DeleteFile : frmCommandPanel
    {
        public frmDesfire_DeleteFile()
            : base("ISO14443A → Mifare Desfire EV1 → Application Level → Delete File", "")
        {
        }
    }
}
