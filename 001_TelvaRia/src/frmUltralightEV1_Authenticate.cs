using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmUltralightEV1_Authenticate : frmCommandPanel
    {
        private TextBox txtPassword = new TextBox();

        public frmUltralightEV1_Authenticate()
            : base("ISO14443A → Mifare Ultralight EV1 → Authenticate", "Follow the Mifare Ultralight EV1 password authentication (PWD_AUTH) with the card's password (4 bytes, 8 hex digits); the card answers its password acknowledge (PACK). After it pages 40 to 47 can be read and written until the card is halted or deselected.")
        {
            Controls.Add(new Label { Text = "Password", Location = new Point(12, 54), AutoSize = true });
            txtPassword.Location = new Point(109, 51);
            txtPassword.MaxLength = 8;
            txtPassword.Size = new Size(94, 22);
            txtPassword.Text = "FFFFFFFF";
            Controls.Add(txtPassword);
        }

        protected override void SendCommand()
        {
            // As the siblings: a password of the wrong length sends nothing.
            byte[] byPassword = HexToBytes(txtPassword.Text);
            if (byPassword == null || byPassword.Length != 4) return;
            m_objSDK.ISO14443A_UltralightEV1_Authenticate(byPassword);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            string strPACK = "";
            for (int i = 0; i < pRxBytes[2] - 3; i++) strPACK += pRxBytes[i + 6].ToString("X2");
            m_strResponse += "PACK:" + strPACK + Environment.NewLine;
        }
    }
}
