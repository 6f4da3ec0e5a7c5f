using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_ChangeKey : frmCommandPanel
    {
        private NumericUpDown nmKeyNo = new NumericUpDown();
        private TextBox txtOldKey = new TextBox();
        private TextBox txtNewKey = new TextBox();
        private NumericUpDown nmKeyVersion = new NumericUpDown();

        public frmDesfire_ChangeKey()
            : base("ISO14443A → Mifare Desfire EV1 → Change Key", "Change Key is the Mifare Desfire standard command: it changes key No. 0-13 of the selected application to the new key (16 bytes, 32 hex digits) with its key version. It needs the authentication the application's key settings name; a key other than the authenticated one needs its old key.The detail reference the Mifare Desfire standard document.")
        {
            Controls.Add(new Label { Text = "Key No.", Location = new Point(12, 52), AutoSize = true });
            nmKeyNo.Location = new Point(96, 50);
            nmKeyNo.Size = new Size(58, 22);
            nmKeyNo.Maximum = 13;
            nmKeyNo.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmKeyNo);
            Controls.Add(new Label { Text = "Old Key", Location = new Point(12, 82), AutoSize = true });
            txtOldKey.Location = new Point(96, 80);
            txtOldKey.Size = new Size(240, 22);
            txtOldKey.MaxLength = 32;
            txtOldKey.Text = new string('0', 32);
            Controls.Add(txtOldKey);
            Controls.Add(new Label { Text = "New Key", Location = new Point(12, 112), AutoSize = true });
            txtNewKey.Location = new Point(96, 110);
            txtNewKey.Size = new Size(240, 22);
            txtNewKey.MaxLength = 32;
            txtNewKey.Text = new string('0', 32);
            Controls.Add(txtNewKey);
            Controls.Add(new Label { Text = "Key Version", Location = new Point(12, 142), AutoSize = true });
            nmKeyVersion.Location = new Point(96, 140);
            nmKeyVersion.Size = new Size(58, 22);
            nmKeyVersion.Maximum = 255;
            nmKeyVersion.Hexadecimal = true;
            nmKeyVersion.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmKeyVersion);
        }

        protected override void SendCommand()
        {
            byte[] byOldKey = HexToBytes(txtOldKey.Text);
            byte[] byNewKey = HexToBytes(txtNewKey.Text);
            if (byOldKey == null || byOldKey.Length != 16 || byNewKey == null || byNewKey.Length != 16) return;
            m_objSDK.Desfire_ChangeKey((int)nmKeyNo.Value, byNewKey, (int)nmKeyVersion.Value, byOldKey);
        }
    }
}
