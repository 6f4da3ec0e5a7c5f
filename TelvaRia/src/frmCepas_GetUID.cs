/*
 * Cepas Get UID panel: sends the SDK's UID request and, on a successful reply, shows the data
 * bytes as one hex string.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmCepas_GetUID : frmCommandPanel
    {
        public frmCepas_GetUID()
            : base("ISO14443B → Cepas → Get UID", "Get the Cepas card's UID (the card serial number, 8 bytes).")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_Cepas_GetUID();
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // ShowHex prints from byte 6 for the reply's length field minus 3 bytes.
            ShowHex("UID:", pRxBytes);
        }
    }
}
