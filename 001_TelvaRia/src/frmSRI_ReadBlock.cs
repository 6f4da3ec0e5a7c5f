using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRI_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();

        public frmSRI_ReadBlock()
            : base("ISO14443B → SRI Series → Read Block", "Read 1 block of the SRI tag. Each block has 4 bytes data.")
        {
            Controls.Add(new Label { Text = "Block Number", Location = new Point(12, 54), AutoSize = true });
            nmBlock.Location = new Point(109, 52);
            nmBlock.Size = new Size(80, 22);
            nmBlock.Maximum = 255;
            nmBlock.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmBlock);
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_SRI_ReadBlock((uint)nmBlock.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            string strData = "";
            for (int i = 0; i < pRxBytes[2] - 3; i++)
                strData += pRxBytes[i + 6].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
        }
    }
}
