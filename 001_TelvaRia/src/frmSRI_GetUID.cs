namespace TelvaRia
{
    public class frmSRI_GetUID : frmCommandPanel
    {
        public frmSRI_GetUID()
            : base("ISO14443B → SRI Series → Get UID", "")
        {
        }
    }
}
