namespace TelvaRia
{
    public class frmISO7816_Special_Debit : frmCommandPanel
    {
        public frmISO7816_Special_Debit()
            : base("ISO7816 → Special → Debit Card(Taiwan)", "")
        {
        }
    }
}
