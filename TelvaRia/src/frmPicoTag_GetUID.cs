/*
 * Asks for a PicoTag UID without parameters: SendCommand calls the SDK's PicoTag_GetUID, ShowData
 * writes the reply bytes in hex after UID:, and a label shows that there is nothing to enter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmPicoTag_GetUID : frmCommandPanel
    {
        public frmPicoTag_GetUID()
            : base("PicoTag → Get UID", "Get the PicoTag card's UID (8 bytes).")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.PicoTag_GetUID();
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("UID:", pRxBytes);
        }
    }
}
