namespace TelvaRia
{
    public class frmDesfire_CommitTransaction : frmCommandPanel
    {
        public frmDesfire_CommitTransaction()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Commit Transaction", "")
        {
        }
    }
}
