namespace TelvaRia
{
    public class frmGeneral_AutoExecute : frmCommandPanel
    {
        public frmGeneral_AutoExecute()
            : base("General → Auto Execute", "")
        {
        }
    }
}
