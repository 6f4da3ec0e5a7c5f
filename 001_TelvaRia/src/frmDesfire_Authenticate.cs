using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_Authenticate : frmCommandPanel
    {
        private NumericUpDown nmKeyNo = new NumericUpDown();
        private TextBox txtKey = new TextBox();

        public frmDesfire_Authenticate()
            : base("ISO14443A → Mifare Desfire EV1 → Authenticate", "Authenticate is the Mifare Desfire standard command: the reader authenticates with key No. 0-13 of the selected application (AID 000000: the PICC) and its 16-byte key, 32 hex digits. Selecting an application ends the authentication.The detail reference the Mifare Desfire standard document.")
        {
            Controls.Add(new Label { Text = "Key No.", Location = new Point(12, 52), AutoSize = true });
            nmKeyNo.Location = new Point(81, 50);
            nmKeyNo.Size = new Size(58, 22);
            nmKeyNo.Maximum = 13;
            nmKeyNo.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmKeyNo);
            Controls.Add(new Label { Text = "Key", Location = new Point(12, 82), AutoSize = true });
            txtKey.Location = new Point(81, 80);
            txtKey.Size = new Size(240, 22);
            txtKey.MaxLength = 32;
            txtKey.Text = new string('0', 32);
            Controls.Add(txtKey);
        }

        protected override void SendCommand()
        {
            byte[] byKey = HexToBytes(txtKey.Text);
            if (byKey == null || byKey.Length != 16) return;
            m_objSDK.Desfire_Authenticate((int)nmKeyNo.Value, byKey);
        }
    }
}
