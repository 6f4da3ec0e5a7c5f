namespace TelvaRia
{
    public class frmDesfire_CreateLinearRecordFile : frmCommandPanel
    {
        public frmDesfire_CreateLinearRecordFile()
            : base("ISO14443A → Mifare Desfire EV1 → Application Level → Create Linear Record File", "")
        {
        }
    }
}
