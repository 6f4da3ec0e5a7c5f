/*
 * Panel that changes one key of the selected application. It reads the key number, the old and new
 * 16-byte keys as hex, and a key version, then sends them to the SDK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_ChangeKey : frmCommandPanel
    {
        private NumericUpDown nmKeyNo;
        private TextBox txtOldKey;
        private TextBox txtNewKey;
        private NumericUpDown nmKeyVersion;

        public frmDesfire_ChangeKey()
            : base("ISO14443A → Mifare Desfire EV1 → Change Key", "Change Key is the Mifare Desfire standard command: it changes key No. 0-13 of the selected application to the new key (16 bytes, 32 hex digits) with its key version. It needs the authentication the application's key settings name; a key other than the authenticated one needs its old key.The detail reference the Mifare Desfire standard document.")
        {
            nmKeyNo = AddRow("Key No.", new NumericUpDown { Size = new Size(58, 22), Maximum = 13, TextAlign = HorizontalAlignment.Right });
            txtOldKey = AddRow("Old Key", new TextBox { Size = new Size(240, 22), MaxLength = 32, Text = new string('0', 32) });
            txtNewKey = AddRow("New Key", new TextBox { Size = new Size(240, 22), MaxLength = 32, Text = new string('0', 32) });
            // Hexadecimal only changes how the spinner shows and takes input. Value is still the
            // number 0-255 that is cast to int.
            nmKeyVersion = AddRow("Key Version", new NumericUpDown { Size = new Size(58, 22), Maximum = 255, Hexadecimal = true, TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            byte[] byOldKey = HexToBytes(txtOldKey.Text);
            byte[] byNewKey = HexToBytes(txtNewKey.Text);
            // Both keys must convert to exactly 16 bytes, whatever key number is chosen; otherwise
            // nothing is sent.
            if (byOldKey == null || byOldKey.Length != 16 || byNewKey == null || byNewKey.Length != 16) return;
            // The SDK takes the new key before the key version and the old key last, which is not
            // the order of the rows.
            m_objSDK.Desfire_ChangeKey((int)nmKeyNo.Value, byNewKey, (int)nmKeyVersion.Value, byOldKey);
        }
    }
}
