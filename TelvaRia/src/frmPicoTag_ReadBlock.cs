/*
 * Command panel titled PicoTag Read Block, with empty help text and no rows or overrides.
 */
namespace TelvaRia
{
    public class frmPicoTag_ReadBlock : frmCommandPanel
    {
        public frmPicoTag_ReadBlock()
            : base("PicoTag → Read Block", "")
        {
        }
    }
}
