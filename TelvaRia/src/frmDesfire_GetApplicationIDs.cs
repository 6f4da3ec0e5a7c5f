/*
 * Panel that sends Get Application IDs and lists each AID in the reply as six hex digits.
 */
using System;

namespace TelvaRia
{
    public class frmDesfire_GetApplicationIDs : frmCommandPanel
    {
        public frmDesfire_GetApplicationIDs()
            : base("ISO14443A → Mifare Desfire EV1 → Get Application IDs", "Get Application IDs is the Mifare Desfire standard command, sent at the PICC level: it lists the AIDs of the card's applications.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_GetApplicationIDs();
        }

        /// <summary>
        /// Example: byte 2 of 9 leaves 6 data bytes, so the loop runs for i = 0 and i = 3 and
        /// prints two AIDs, from bytes 6-8 and 9-11. Byte 2 of 3 prints none.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            // Each AID is 3 bytes of the data, which runs from byte 6 for byte 2 - 3 bytes.
            for (int i = 0; i + 3 <= pRxBytes[2] - 3; i += 3)
                m_strResponse += "AID:" + BitConverter.ToString(pRxBytes, 6 + i, 3).Replace("-", "") + Environment.NewLine;
        }
    }
}
