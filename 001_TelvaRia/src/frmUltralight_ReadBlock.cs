using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmUltralight_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();

        public frmUltralight_ReadBlock()
            : base("ISO14443A → Mifare Ultralight → Read Page", "Follow the Mifare Ultralight standard command to get data by page. Each page has 4 bytes data. Pages 40 to 47 need an Ultralight C or EV1 authentication first.")
        {
            Controls.Add(new Label { Text = "Page Number", Location = new Point(12, 54), AutoSize = true });
            nmBlock.Location = new Point(109, 52);
            nmBlock.Maximum = 255;
            nmBlock.Size = new Size(94, 22);
            Controls.Add(nmBlock);
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_Ultralight_ReadPage((uint)nmBlock.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            string strData = "";
            for (int i = 0; i < pRxBytes[2] - 3; i++) strData += pRxBytes[i + 6].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
        }
    }
}
