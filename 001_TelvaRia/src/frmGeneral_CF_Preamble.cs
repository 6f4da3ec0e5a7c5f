namespace TelvaRia
{
    public class frmGeneral_CF_Preamble : frmCommandPanel
    {
        public frmGeneral_CF_Preamble()
            : base("General → Config Output Format → Preamble", "")
        {
        }
    }
}
