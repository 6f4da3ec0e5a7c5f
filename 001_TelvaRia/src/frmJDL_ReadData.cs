namespace TelvaRia
{
    public class frmJDL_ReadData : frmCommandPanel
    {
        public frmJDL_ReadData()
            : base("ISO14443B → Japan Driver License → Read Data", "")
        {
        }
    }
}
