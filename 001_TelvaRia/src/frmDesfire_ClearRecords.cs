namespace TelvaRia
{
    public class frmDesfire_ClearRecords : frmCommandPanel
    {
        public frmDesfire_ClearRecords()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Clear Record File", "")
        {
        }
    }
}
