using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO14443B_APDU : frmCommandPanel
    {
        private TextBox txtAPDU = new TextBox();

        public frmISO14443B_APDU()
            : base("ISO14443B → Standard → APDU(T=CL)", "Send an APDU to the ISO14443B card (T=CL) and show the card's answer with its status word. The APDU is hex, 2 digits a byte.")
        {
            Controls.Add(new Label { Text = "APDU", Location = new Point(12, 54), AutoSize = true });
            txtAPDU.Location = new Point(109, 51);
            txtAPDU.Size = new Size(420, 22);
            txtAPDU.MaxLength = 496;
            txtAPDU.Text = "00A404000E325041592E5359532E444446303100";
            Controls.Add(txtAPDU);
        }

        protected override void SendCommand()
        {
            // An APDU that is not whole hex pairs sends nothing.
            byte[] byAPDU = HexToBytes(txtAPDU.Text);
            if (byAPDU == null) return;
            m_objSDK.ISO14443B_APDU(byAPDU);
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
