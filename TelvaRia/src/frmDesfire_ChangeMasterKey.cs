/*
 * Panel for Change Key on key 0. It takes only a new 16-byte key in hex and a key version, because
 * the key number is fixed and no old key is sent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_ChangeMasterKey : frmCommandPanel
    {
        private TextBox txtNewKey;
        private NumericUpDown nmKeyVersion;

        public frmDesfire_ChangeMasterKey()
            : base("ISO14443A → Mifare Desfire EV1 → Change Master Key", "Change Master Key is the Mifare Desfire standard command Change Key for key 0: it changes the master key of the selected application (AID 000000: the PICC master key) to the new key (16 bytes, 32 hex digits) with its key version. It needs authentication with the master key and key settings that allow the master key change; the authentication ends with it.The detail reference the Mifare Desfire standard document.")
        {
            txtNewKey = AddRow("New Key", new TextBox { Size = new Size(240, 22), MaxLength = 32, Text = new string('0', 32) });
            // Shown and typed in hex, while Value is still 0-255.
            nmKeyVersion = AddRow("Key Version", new NumericUpDown { Size = new Size(58, 22), Maximum = 255, Hexadecimal = true, TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            byte[] byNewKey = HexToBytes(txtNewKey.Text);
            // A key that does not convert to exactly 16 bytes sends nothing.
            if (byNewKey == null || byNewKey.Length != 16) return;
            // The key version follows the key here, as it does in Change Key.
            m_objSDK.Desfire_ChangeMasterKey(byNewKey, (int)nmKeyVersion.Value);
        }
    }
}
