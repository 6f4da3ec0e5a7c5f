using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRTAG_ReadData : frmCommandPanel
    {
        private NumericUpDown nmOffset = new NumericUpDown();
        private NumericUpDown nmLength = new NumericUpDown();

        public frmSRTAG_ReadData()
            : base("ISO14443A → SRTAG → Read Data", "Read bytes of the file selected last (Select File), from the offset, at most 246.")
        {
            Controls.Add(new Label { Text = "Offset", Location = new Point(12, 52), AutoSize = true });
            nmOffset.Location = new Point(88, 50);
            nmOffset.Size = new Size(120, 22);
            nmOffset.Maximum = 512;
            nmOffset.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmOffset);
            Controls.Add(new Label { Text = "Length", Location = new Point(12, 82), AutoSize = true });
            nmLength.Location = new Point(88, 80);
            nmLength.Size = new Size(120, 22);
            nmLength.Minimum = 1;
            nmLength.Maximum = 246;
            nmLength.Value = 15;
            nmLength.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmLength);
        }

        protected override void SendCommand()
        {
            int iOffset = (int)nmOffset.Value;
            m_objSDK.ISO14443A_APDU(new byte[] { 0x00, 0xB0, (byte)(iOffset >> 8), (byte)iOffset, (byte)nmLength.Value });
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            if (!CardStatusWord.IsOK(pRxBytes, ref m_strResponse, "Response Fail", "Error Code:"))
                return;
            string strData = "";
            for (int i = 6; i < pRxBytes.Length - 3; i++) strData += pRxBytes[i].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
        }
    }
}
