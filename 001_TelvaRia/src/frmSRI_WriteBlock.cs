namespace TelvaRia
{
    public class frmSRI_WriteBlock : frmCommandPanel
    {
        public frmSRI_WriteBlock()
            : base("ISO14443B → SRI Series → Write Block", "")
        {
        }
    }
}
