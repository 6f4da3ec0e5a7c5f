using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmInnovision_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();

        public frmInnovision_ReadBlock()
            : base("ISO14443A → Innovision → Read Data", "Read a block (8 bytes) of the Innovision tag; block 0 holds the UID.")
        {
            Controls.Add(new Label { Text = "Block Number", Location = new Point(12, 54), AutoSize = true });
            nmBlock.Location = new Point(109, 51);
            nmBlock.Size = new Size(80, 22);
            nmBlock.Maximum = 255;
            nmBlock.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmBlock);
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_Innovision_ReadBlock((uint)nmBlock.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            string strData = "";
            for (int i = 0; i < pRxBytes[2] - 3; i++) strData += pRxBytes[6 + i].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
        }
    }
}
