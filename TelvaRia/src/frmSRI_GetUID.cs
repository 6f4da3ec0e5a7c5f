/*
 * Asks for an SRI tag's UID without parameters: SendCommand calls the SDK's ISO14443B_SRI_GetUID,
 * ShowData writes the reply bytes in hex after UID:, and a label shows that there is nothing to
 * enter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRI_GetUID : frmCommandPanel
    {
        public frmSRI_GetUID()
            : base("ISO14443B → SRI Series → Get UID", "Get the SRI tag's UID (8 bytes).")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_SRI_GetUID();
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("UID:", pRxBytes);
        }
    }
}
