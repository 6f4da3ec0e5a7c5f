using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO15693_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;

        public frmISO15693_ReadBlock()
            : base("ISO15693 → Standard → Read Block", "Follow the ISO15693 standard command to read data in 1 block. Each block has 4 bytes data.")
        {
            nmBlock = AddRow("Block Number", new NumericUpDown { Maximum = 1024, Size = new Size(80, 22), TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO15693_Read((uint)nmBlock.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            string strData = "";
            // The block's 4 data bytes start at offset 6, so the reply must hold at least 10
            // bytes.
            for (int i = 0; i < 4; i++)
                strData += pRxBytes[6 + i].ToString("X2");
            // Lines are appended to the running response, one per read.
            m_strResponse += "Block " + nmBlock.Value.ToString() + " :" + strData + Environment.NewLine;
        }
    }
}
