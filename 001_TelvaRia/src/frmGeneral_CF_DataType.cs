namespace TelvaRia
{
    public class frmGeneral_CF_DataType : frmCommandPanel
    {
        public frmGeneral_CF_DataType()
            : base("General → Config Output Format → Data Type", "")
        {
        }
    }
}
