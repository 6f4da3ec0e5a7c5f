using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO15693_ST_WriteEH : frmCommandPanel
    {
        private TextBox txtEH;

        public frmISO15693_ST_WriteEH()
            : base("ISO15693 → ST M24LR → Write EH", "Write the energy harvesting configuration byte of the ST M24LR tag: 1 byte, 2 hex digits.")
        {
            txtEH = AddRow("EH Config", new TextBox { MaxLength = 2, Size = new Size(80, 22), Text = "FC" });
        }

        protected override void SendCommand()
        {
            byte[] byEH = HexToBytes(txtEH.Text);
            // Exactly one byte is sent. MaxLength 2 already limits the text to one hex pair.
            if (byEH == null || byEH.Length != 1) return;
            m_objSDK.ISO15693_ST_WriteEH(byEH[0]);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // The byte at offset 6 of the reply is shown as the configuration byte.
            m_strResponse += "EH Config:" + pRxBytes[6].ToString("X2") + Environment.NewLine;
        }
    }
}
