namespace TelvaRia
{
    public class frmISO15693_ST_WriteEH : frmCommandPanel
    {
        public frmISO15693_ST_WriteEH()
            : base("ISO15693 → ST M24LR → Write EH", "")
        {
        }
    }
}
