namespace TelvaRia
{
    public class frmGeneral_CF_DataSize : frmCommandPanel
    {
        public frmGeneral_CF_DataSize()
            : base("General → Config Output Format → Data Size", "")
        {
        }
    }
}
