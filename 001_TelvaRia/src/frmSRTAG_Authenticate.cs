using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRTAG_Authenticate : frmCommandPanel
    {
        private ComboBox cboPassword = new ComboBox();
        private TextBox txtPassword = new TextBox();

        public frmSRTAG_Authenticate()
            : base("ISO14443A → SRTAG → NDEF → Authentication", "Present the NDEF file's read or write password (16 bytes, 32 hex digits). The write password opens Change Key, Lock and Unlock, and writing a write-locked file; the read password reading a read-locked one.")
        {
            Controls.Add(new Label { Text = "Password", Location = new Point(12, 53), AutoSize = true });
            cboPassword.Location = new Point(109, 50);
            cboPassword.Size = new Size(140, 22);
            cboPassword.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPassword.Items.AddRange(new object[] { "Read", "Write" });
            cboPassword.SelectedIndex = 1;
            Controls.Add(cboPassword);
            Controls.Add(new Label { Text = "Key", Location = new Point(12, 83), AutoSize = true });
            txtPassword.Location = new Point(109, 80);
            txtPassword.Size = new Size(250, 22);
            txtPassword.MaxLength = 32;
            txtPassword.Text = "00000000000000000000000000000000";
            Controls.Add(txtPassword);
            Controls.Add(new Label { Text = "(16 Bytes)", Location = new Point(365, 83), AutoSize = true });
        }

        protected override void SendCommand()
        {
            byte[] byPassword = HexToBytes(txtPassword.Text);
            if (byPassword == null || byPassword.Length != 16) return;
            byte[] byAPDU = new byte[21];
            byAPDU[1] = 0x20;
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
