namespace TelvaRia
{
    public class frmDesfire_Dedit : frmCommandPanel
    {
        public frmDesfire_Dedit()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Debit", "")
        {
        }
    }
}
