namespace TelvaRia
{
    public class frmGeneral_CF_Postamble : frmCommandPanel
    {
        public frmGeneral_CF_Postamble()
            : base("General → Config Output Format → Postamble", "")
        {
        }
    }
}
