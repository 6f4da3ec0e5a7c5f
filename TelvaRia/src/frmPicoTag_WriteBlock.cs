/*
 * Command panel titled PicoTag Write Block, with empty help text and no rows or overrides.
 */
namespace TelvaRia
{
    public class frmPicoTag_WriteBlock : frmCommandPanel
    {
        public frmPicoTag_WriteBlock()
            : base("PicoTag → Write Block", "")
        {
        }
    }
}
