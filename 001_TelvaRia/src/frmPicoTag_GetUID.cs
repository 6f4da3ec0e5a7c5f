namespace TelvaRia
{
    public class frmPicoTag_GetUID : frmCommandPanel
    {
        public frmPicoTag_GetUID()
            : base("PicoTag → Get UID", "")
        {
        }
    }
}
