using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO7816_APDU : frmCommandPanel
    {
        private TextBox txtAPDU;

        public frmISO7816_APDU()
            : base("ISO7816 → Standard → APDU", "Follow the ISO7816 standard to send 1 APDU (hex digits, e.g. 00A4040007A0000000031010) to the contact card. The card's data and status word (SW) are shown.")
        {
            txtAPDU = AddRow("APDU", new TextBox { MaxLength = 500, Size = new Size(420, 22), Text = "00A404000E325041592E5359532E444446303100" });
        }

        protected override void SendCommand()
        {
            byte[] byAPDU = HexToBytes(txtAPDU.Text);
            // Fewer than 4 bytes are refused: an APDU needs at least its class, instruction and
            // two parameter bytes.
            if (byAPDU == null || byAPDU.Length < 4) return;
            m_objSDK.ISO7816_APDU(byAPDU);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // The card's answer ends with its 2-byte status word.
            string strData = "";
            // Data runs from offset 6 and stops 3 bytes before the end. Example: a 12-byte reply
            // gives data bytes 6 to 8 and SW from bytes 9 and 10.
            for (int i = 6; i < pRxBytes.Length - 3; i++)
                strData += pRxBytes[i].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
            m_strResponse += "SW:" + pRxBytes[pRxBytes.Length - 3].ToString("X2") + pRxBytes[pRxBytes.Length - 2].ToString("X2") + Environment.NewLine;
        }
    }
}
