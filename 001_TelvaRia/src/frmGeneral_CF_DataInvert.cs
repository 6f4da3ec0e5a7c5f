namespace TelvaRia
{
    public class frmGeneral_CF_DataInvert : frmCommandPanel
    {
        public frmGeneral_CF_DataInvert()
            : base("General → Config Output Format → Data Invert", "")
        {
        }
    }
}
