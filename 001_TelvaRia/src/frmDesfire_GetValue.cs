namespace TelvaRia
{
    public class frmDesfire_GetValue : frmCommandPanel
    {
        public frmDesfire_GetValue()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Get Value", "")
        {
        }
    }
}
