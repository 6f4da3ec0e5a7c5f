/*
 * Command panel titled PicoTag Halt, with empty help text and no rows or overrides.
 */
namespace TelvaRia
{
    public class frmPicoTag_Halt : frmCommandPanel
    {
        public frmPicoTag_Halt()
            : base("PicoTag → Halt", "")
        {
        }
    }
}
