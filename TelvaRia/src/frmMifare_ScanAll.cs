/*
 * Command panel titled Set Key under Mifare Classic, with empty help text and nothing more.
 */
namespace TelvaRia
{
    public class frmMifare_ScanAll : frmCommandPanel
    {
        public frmMifare_ScanAll()
            : base("ISO14443A → Mifare Classic → Set Key", "")
        {
        }
    }
}
