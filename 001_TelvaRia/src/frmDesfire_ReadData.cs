namespace TelvaRia
{
    public class frmDesfire_ReadData : frmCommandPanel
    {
        public frmDesfire_ReadData()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Read Data", "")
        {
        }
    }
}
