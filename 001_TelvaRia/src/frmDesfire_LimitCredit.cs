namespace TelvaRia
{
    public class frmDesfire_LimitCredit : frmCommandPanel
    {
        public frmDesfire_LimitCredit()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Limited Credit", "")
        {
        }
    }
}
