namespace TelvaRia
{
    public class frmGeneral_DataTransfer : frmCommandPanel
    {
        public frmGeneral_DataTransfer()
            : base("General → Data Transfer", "")
        {
        }
    }
}
