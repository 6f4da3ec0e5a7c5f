/*
 * A panel holding only its menu path and empty information, with no input rows.
 */
namespace TelvaRia
{
    public class frmDesfire_Config : frmCommandPanel
    {
        public frmDesfire_Config()
            : base("ISO14443A → Mifare Desfire EV1 → Config", "")
        {
        }
    }
}
