namespace TelvaRia
{
    public class frmGeneral_Reset : frmCommandPanel
    {
        public frmGeneral_Reset()
            : base("General → Reset", "")
        {
        }
    }
}
