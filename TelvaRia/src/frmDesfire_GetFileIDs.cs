/*
 * Sends the Desfire Get File IDs request through the SDK and lists each returned file number in
 * the response text.
 */
using System;

namespace TelvaRia
{
    public class frmDesfire_GetFileIDs : frmCommandPanel
    {
        public frmDesfire_GetFileIDs()
            : base("ISO14443A → Mifare Desfire EV1 → Get File IDs", "Get File IDs is the Mifare Desfire standard command: it lists the numbers of the selected application's files.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_GetFileIDs();
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // One byte a file, from byte 6 for byte 2 - 3 bytes.
            for (int i = 6; i < pRxBytes[2] + 3; i++)
                m_strResponse += "File No.:" + pRxBytes[i].ToString() + Environment.NewLine;
        }
    }
}
