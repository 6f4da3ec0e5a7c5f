namespace TelvaRia
{
    public class frmGeneral_CF_Default : frmCommandPanel
    {
        public frmGeneral_CF_Default()
            : base("General → Config Output Format → Default", "")
        {
        }
    }
}
