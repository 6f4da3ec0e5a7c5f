namespace TelvaRia
{
    public class frmDesfire_WriteRecord : frmCommandPanel
    {
        public frmDesfire_WriteRecord()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Write Record", "")
        {
        }
    }
}
