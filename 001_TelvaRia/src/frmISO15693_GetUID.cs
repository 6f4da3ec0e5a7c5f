namespace TelvaRia
{
    public class frmISO15693_GetUID : frmCommandPanel
    {
        public frmISO15693_GetUID()
            : base("ISO15693 → Standard → Get UID", "")
        {
        }
    }
}
