/*
 * Panel with no input rows that asks the SDK for Format PICC, which deletes every application on
 * the card. The command needs authentication with the PICC master key first.
 */
namespace TelvaRia
{
    public class frmDesfire_FormatPICC : frmCommandPanel
    {
        public frmDesfire_FormatPICC()
            : base("ISO14443A → Mifare Desfire EV1 → Format PICC", "Format PICC is the Mifare Desfire standard command, sent at the PICC level after authentication with the PICC master key: it deletes every application and frees its memory; the PICC master key stays.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_FormatPICC();
        }
    }
}
