using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO14443B_APDU : frmCommandPanel
    {
        private TextBox txtAPDU;

        public frmISO14443B_APDU()
            : base("ISO14443B → Standard → APDU(T=CL)", "Send an APDU to the ISO14443B card (T=CL) and show the card's answer with its status word. The APDU is hex, 2 digits a byte.")
        {
            // MaxLength 496 holds at most 248 bytes of hex pairs, so longer APDUs cannot be typed.
            txtAPDU = AddRow("APDU", new TextBox { Size = new Size(420, 22), MaxLength = 496, Text = "00A404000E325041592E5359532E444446303100" });
        }

        protected override void SendCommand()
        {
            // An APDU that is not whole hex pairs sends nothing.
            byte[] byAPDU = HexToBytes(txtAPDU.Text);
            if (byAPDU == null) return;
            // Unlike the ISO7816 panel, this one checks no minimum APDU length.
            m_objSDK.ISO14443B_APDU(byAPDU);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("Data:", pRxBytes);
        }
    }
}
