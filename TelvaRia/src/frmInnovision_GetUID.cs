using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmInnovision_GetUID : frmCommandPanel
    {
        public frmInnovision_GetUID()
            : base("ISO14443A → Innovision → Get UID", "Get the UID (7 bytes) of the Innovision tag.")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_Innovision_GetUID();
        }

        /// <summary>
        /// The reply is listed in hex. The information text gives the UID as 7 bytes.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("UID:", pRxBytes);
        }
    }
}
