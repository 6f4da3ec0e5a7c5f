/*
 * Panel that reads a key number and a key of 32 hex digits, turns the key into 16 bytes and asks
 * the SDK to authenticate with both.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_Authenticate : frmCommandPanel
    {
        private NumericUpDown nmKeyNo;
        private TextBox txtKey;

        public frmDesfire_Authenticate()
            : base("ISO14443A → Mifare Desfire EV1 → Authenticate", "Authenticate is the Mifare Desfire standard command: the reader authenticates with key No. 0-13 of the selected application (AID 000000: the PICC) and its 16-byte key, 32 hex digits. Selecting an application ends the authentication.The detail reference the Mifare Desfire standard document.")
        {
            // Key numbers stop at 13, and Minimum stays at the NumericUpDown default of 0.
            nmKeyNo = AddRow("Key No.", new NumericUpDown { Size = new Size(58, 22), Maximum = 13, TextAlign = HorizontalAlignment.Right });
            txtKey = AddRow("Key", new TextBox { Size = new Size(240, 22), MaxLength = 32, Text = new string('0', 32) });
        }

        protected override void SendCommand()
        {
            byte[] byKey = HexToBytes(txtKey.Text);
            // Nothing is sent unless HexToBytes gives exactly 16 bytes, so a short key entry, or
            // one it cannot convert, returns without any call.
            if (byKey == null || byKey.Length != 16) return;
            m_objSDK.Desfire_Authenticate((int)nmKeyNo.Value, byKey);
        }
    }
}
