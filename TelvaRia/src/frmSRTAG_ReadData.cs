/*
 * Reads bytes from the SRTAG file selected last with a READ BINARY APDU, and lists the returned
 * bytes in hex once CardStatusWord.IsOK accepts the reply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRTAG_ReadData : frmCommandPanel
    {
        private NumericUpDown nmOffset;
        private NumericUpDown nmLength;

        public frmSRTAG_ReadData()
            : base("ISO14443A → SRTAG → Read Data", "Read bytes of the file selected last (Select File), from the offset, at most 246.")
        {
            nmOffset = AddRow("Offset", new NumericUpDown { Size = new Size(120, 22), Maximum = 512, TextAlign = HorizontalAlignment.Right });
            nmLength = AddRow("Length", new NumericUpDown { Size = new Size(120, 22), Minimum = 1, Maximum = 246, Value = 15, TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            int iOffset = (int)nmOffset.Value;
            // The offset is split big-endian into P1 and P2 (300 gives 01 2C), and the length goes
            // as Le.
            m_objSDK.ISO14443A_APDU(new byte[] { 0x00, 0xB0, (byte)(iOffset >> 8), (byte)iOffset, (byte)nmLength.Value });
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            if (!CardStatusWord.IsOK(pRxBytes, ref m_strResponse, "Response Fail", "Error Code:"))
                return;
            string strData = "";
            // Skips the first 6 and the last 3 reply bytes: a 20-byte reply shows bytes 6 to 16.
            for (int i = 6; i < pRxBytes.Length - 3; i++) strData += pRxBytes[i].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
        }
    }
}
