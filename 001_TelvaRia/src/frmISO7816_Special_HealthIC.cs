namespace TelvaRia
{
    public class frmISO7816_Special_HealthIC : frmCommandPanel
    {
        public frmISO7816_Special_HealthIC()
            : base("ISO7816 → Special → National Health IC Card", "")
        {
        }
    }
}
