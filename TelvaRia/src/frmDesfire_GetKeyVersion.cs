/*
 * Panel that reads a key number from 0 to 13, sends Get Key Version for it and shows the version
 * from the reply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_GetKeyVersion : frmCommandPanel
    {
        private NumericUpDown nmKeyNo;

        public frmDesfire_GetKeyVersion()
            : base("ISO14443A → Mifare Desfire EV1 → Key Version", "Get Key Version is the Mifare Desfire standard command: it reads the version of key No. 0-13 of the selected application.The detail reference the Mifare Desfire standard document.")
        {
            // Minimum stays at the default 0, and Maximum is 13.
            nmKeyNo = AddRow("Key No.", new NumericUpDown { Size = new Size(58, 22), Maximum = 13, TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_GetKeyVersion((int)nmKeyNo.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // Byte 6, the first data byte, holds the version, shown as two hex digits.
            m_strResponse += "Key Version:" + pRxBytes[6].ToString("X2") + Environment.NewLine;
        }
    }
}
