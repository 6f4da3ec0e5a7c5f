namespace TelvaRia
{
    public class frmISO15693_LockBlock : frmCommandPanel
    {
        public frmISO15693_LockBlock()
            : base("ISO15693 → Standard → Lock Block", "")
        {
        }
    }
}
