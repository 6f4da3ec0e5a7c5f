/*
 * Titled Mifare Classic Restore panel with empty help text, no rows and no overrides.
 */
namespace TelvaRia
{
    public class frmMifare_Restore : frmCommandPanel
    {
        public frmMifare_Restore()
            : base("ISO14443A → Mifare Classic → Restore", "")
        {
        }
    }
}
