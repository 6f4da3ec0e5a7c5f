namespace TelvaRia
{
    public class frmDesfire_CreateCyclicRecordFile : frmCommandPanel
    {
        public frmDesfire_CreateCyclicRecordFile()
            : base("ISO14443A → Mifare Desfire EV1 → Application Level → Create Cyclic Record File", "")
        {
        }
    }
}
