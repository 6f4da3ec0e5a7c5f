namespace TelvaRia
{
    public class frmDesfire_WriteData : frmCommandPanel
    {
        public frmDesfire_WriteData()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Write Data", "")
        {
        }
    }
}
