namespace TelvaRia
{
    public class frmISO15693_ReadBlock : frmCommandPanel
    {
        public frmISO15693_ReadBlock()
            : base("ISO15693 → Standard → Read Block", "")
        {
        }
    }
}
