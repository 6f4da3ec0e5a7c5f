using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO14443A_CYTEREN_GetRentalCode : frmCommandPanel
    {
        public frmISO14443A_CYTEREN_GetRentalCode()
            : base("ISO14443A → CYTEREN → Get Rental Code", "Read the ten-digit rental code of the GIGA-TMS card. Get UID selects the card first.")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_APDU(new byte[] { 0x05 });
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            if (!CardStatusWord.IsOK(pRxBytes, ref m_strResponse, "Response Error", "Code:"))
                return;
            m_strResponse += "Rental Code:" + Encoding.ASCII.GetString(pRxBytes, 6, pRxBytes.Length - 9) + Environment.NewLine;
        }
    }
}
