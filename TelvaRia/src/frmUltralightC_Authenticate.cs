/*
 * Runs the Ultralight C authentication with a 16-byte key: SendCommand converts the 32 hex digits
 * and hands them to the SDK only when exactly 16 bytes result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmUltralightC_Authenticate : frmCommandPanel
    {
        private TextBox txtKey;

        public frmUltralightC_Authenticate()
            : base("ISO14443A → Mifare Ultralight C → Authenticate", "Follow the Mifare Ultralight C 3DES authentication with the card's key (16 bytes, 32 hex digits). After it pages 40 to 47 can be read and written until the card is halted or deselected.")
        {
            // MaxLength 32 caps the key at the 32 hex digits that make 16 bytes.
            txtKey = AddRow("Key", new TextBox { MaxLength = 32, Size = new Size(260, 22), Text = "49454D4B41455242214E4143554F5946" });
        }

        protected override void SendCommand()
        {
            // A key of the wrong length sends nothing.
            byte[] byKey = HexToBytes(txtKey.Text);
            if (byKey == null || byKey.Length != 16) return;
            m_objSDK.ISO14443A_UltralightC_Authenticate(byKey);
        }
    }
}
