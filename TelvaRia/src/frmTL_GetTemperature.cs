/*
 * Command panel titled Temperature Log Get Temperature, with empty help text and nothing more.
 */
namespace TelvaRia
{
    public class frmTL_GetTemperature : frmCommandPanel
    {
        public frmTL_GetTemperature()
            : base("ISO15693 → Temperature Log → Get Temperature", "")
        {
        }
    }
}
