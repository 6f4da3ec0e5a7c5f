namespace TelvaRia
{
    public class frmSRI_ReadBlock : frmCommandPanel
    {
        public frmSRI_ReadBlock()
            : base("ISO14443B → SRI Series → Read Block", "")
        {
        }
    }
}
