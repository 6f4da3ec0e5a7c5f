namespace TelvaRia
{
    public class frmISO15693_StayQuiet : frmCommandPanel
    {
        public frmISO15693_StayQuiet()
            : base("ISO15693 → Standard → Stay Quiet", "")
        {
        }
    }
}
