namespace TelvaRia
{
    public class frmJDL_ReadPhoto : frmCommandPanel
    {
        public frmJDL_ReadPhoto()
            : base("ISO14443B → Japan Driver License → Read Photo", "")
        {
        }
    }
}
