/*
 * Panel that sends Get Value for a file number and shows the value from the reply as a signed
 * number.
 */
using System;

namespace TelvaRia
{
    public class frmDesfire_GetValue : frmDesfireFilePanel
    {
        public frmDesfire_GetValue()
            : base("ISO14443A → Mifare Desfire EV1 → Get Value", "Get Value is the Mifare Desfire standard command: it reads the committed value of a value file.The detail reference the Mifare Desfire standard document.")
        {
            AddFileNo();
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_GetValue((int)nmFileNo.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // BitConverter reads bytes 6-9 in the machine's byte order. On little-endian x86, 10
            // 27 00 00 gives 10000.
            m_strResponse += "Value:" + BitConverter.ToInt32(pRxBytes, 6).ToString() + Environment.NewLine;
        }
    }
}
