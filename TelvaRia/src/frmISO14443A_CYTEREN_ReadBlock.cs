using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO14443A_CYTEREN_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;

        public frmISO14443A_CYTEREN_ReadBlock()
            : base("ISO14443A → CYTEREN → Read Data", "Read a block (16 bytes) of the GIGA-TMS card. Get UID selects the card first.")
        {
            nmBlock = AddRow("Block Number", new NumericUpDown { Size = new Size(80, 22), Maximum = 255, TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_APDU(new byte[] { 0x01, (byte)nmBlock.Value });
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            if (!CardStatusWord.IsOK(pRxBytes, ref m_strResponse, "Response Error", "Code:"))
                return;
            string strData = "";
            for (int i = 6; i < pRxBytes.Length - 3; i++) strData += pRxBytes[i].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
        }
    }
}
