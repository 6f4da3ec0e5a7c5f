/*
 * Presents a 16-byte SRTAG password as an APDU built in SendCommand, then lets CardStatusWord.IsOK
 * judge the reply and write its outcome into m_strResponse.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRTAG_Authenticate : frmCommandPanel
    {
        private ComboBox cboPassword;
        private TextBox txtPassword;

        public frmSRTAG_Authenticate()
            : base("ISO14443A → SRTAG → NDEF → Authentication", "Present the NDEF file's read or write password (16 bytes, 32 hex digits). The write password opens Change Key, Lock and Unlock, and writing a write-locked file; the read password reading a read-locked one.")
        {
            cboPassword = AddRow("Password", new ComboBox { Size = new Size(140, 22), DropDownStyle = ComboBoxStyle.DropDownList });
            cboPassword.Items.AddRange(new object[] { "Read", "Write" });
            cboPassword.SelectedIndex = 1;
            txtPassword = AddRow("Key", new TextBox { Size = new Size(250, 22), MaxLength = 32, Text = "00000000000000000000000000000000" });
            Controls.Add(new Label { Text = "(16 Bytes)", Location = new Point(365, 84), AutoSize = true });
        }

        protected override void SendCommand()
        {
            byte[] byPassword = HexToBytes(txtPassword.Text);
            if (byPassword == null || byPassword.Length != 16) return;
            // 21 bytes: a 5-byte header, with CLA and P1 left at zero by the new array, followed
            // by the 16-byte password.
            byte[] byAPDU = new byte[21];
            // INS 0x20 is the ISO 7816-4 VERIFY command.
            byAPDU[1] = 0x20;
            // P2 is the combo index plus one: Read gives 1 and Write gives 2, so the Write default
            // sends 00 20 00 02 10 followed by the password.
            byAPDU[3] = (byte)(cboPassword.SelectedIndex + 1);
            byAPDU[4] = 0x10;
            byPassword.CopyTo(byAPDU, 5);
            m_objSDK.ISO14443A_APDU(byAPDU);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            CardStatusWord.IsOK(pRxBytes, ref m_strResponse, "Response Fail", "Error Code:");
        }
    }
}
