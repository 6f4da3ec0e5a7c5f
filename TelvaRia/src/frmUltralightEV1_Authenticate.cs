/*
 * Sends the Ultralight EV1 password authentication with a 4-byte password. SendCommand converts
 * the 8 hex digits and calls the SDK only for exactly 4 bytes, and ShowData prints the reply bytes
 * in hex after PACK:.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmUltralightEV1_Authenticate : frmCommandPanel
    {
        private TextBox txtPassword;

        public frmUltralightEV1_Authenticate()
            : base("ISO14443A → Mifare Ultralight EV1 → Authenticate", "Follow the Mifare Ultralight EV1 password authentication (PWD_AUTH) with the card's password (4 bytes, 8 hex digits); the card answers its password acknowledge (PACK). After it pages 40 to 47 can be read and written until the card is halted or deselected.")
        {
            // The default is eight F digits; MaxLength 8 stops the field at 4 bytes' worth of hex.
            txtPassword = AddRow("Password", new TextBox { MaxLength = 8, Size = new Size(94, 22), Text = "FFFFFFFF" });
        }

        protected override void SendCommand()
        {
            // A password of the wrong length sends nothing.
            byte[] byPassword = HexToBytes(txtPassword.Text);
            if (byPassword == null || byPassword.Length != 4) return;
            m_objSDK.ISO14443A_UltralightEV1_Authenticate(byPassword);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("PACK:", pRxBytes);
        }
    }
}
