using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_ChangeMasterKey : frmCommandPanel
    {
        private TextBox txtNewKey = new TextBox();
        private NumericUpDown nmKeyVersion = new NumericUpDown();

        public frmDesfire_ChangeMasterKey()
            : base("ISO14443A → Mifare Desfire EV1 → Change Master Key", "Change Master Key is the Mifare Desfire standard command Change Key for key 0: it changes the master key of the selected application (AID 000000: the PICC master key) to the new key (16 bytes, 32 hex digits) with its key version. It needs authentication with the master key and key settings that allow the master key change; the authentication ends with it.The detail reference the Mifare Desfire standard document.")
        {
            Controls.Add(new Label { Text = "New Key", Location = new Point(12, 52), AutoSize = true });
            txtNewKey.Location = new Point(96, 50);
            txtNewKey.Size = new Size(240, 22);
            txtNewKey.MaxLength = 32;
            txtNewKey.Text = new string('0', 32);
            Controls.Add(txtNewKey);
            Controls.Add(new Label { Text = "Key Version", Location = new Point(12, 82), AutoSize = true });
            nmKeyVersion.Location = new Point(96, 80);
            nmKeyVersion.Size = new Size(58, 22);
            nmKeyVersion.Maximum = 255;
            nmKeyVersion.Hexadecimal = true;
            nmKeyVersion.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmKeyVersion);
        }

        protected override void SendCommand()
        {
            byte[] byNewKey = HexToBytes(txtNewKey.Text);
            if (byNewKey == null || byNewKey.Length != 16) return;
            m_objSDK.Desfire_ChangeMasterKey(byNewKey, (int)nmKeyVersion.Value);
        }
    }
}
