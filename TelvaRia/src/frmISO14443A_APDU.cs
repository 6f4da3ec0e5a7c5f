using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO14443A_APDU : frmCommandPanel
    {
        private TextBox txtAPDU;

        public frmISO14443A_APDU()
            : base("ISO14443A → Standard → APDU(T=CL)", "Send an APDU (hex, spaces allowed) to the card over T=CL. The data shows the card's answer with its status word, e.g. 9000.")
        {
            txtAPDU = AddRow("APDU", new TextBox { Size = new Size(420, 22), Text = "00A404000E325041592E5359532E444446303100" });
        }

        protected override void SendCommand()
        {
            // An empty, odd or non-hex text sends nothing.
            byte[] byAPDU = HexToBytes(txtAPDU.Text.Replace(" ", ""));
            if (byAPDU == null) return;
            m_objSDK.ISO14443A_APDU(byAPDU);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("Data:", pRxBytes);
        }
    }
}
