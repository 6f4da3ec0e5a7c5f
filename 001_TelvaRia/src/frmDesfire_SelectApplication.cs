using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_SelectApplication : frmCommandPanel
    {
        private TextBox txtAID = new TextBox();

        public frmDesfire_SelectApplication()
            : base("ISO14443A → Mifare Desfire EV1 → Select Application", "Select Application is the Mifare Desfire standard command: AID, 3 bytes, 6 hex digits; 000000 selects the PICC level. It ends the authentication.The detail reference the Mifare Desfire standard document.")
        {
            Controls.Add(new Label { Text = "AID", Location = new Point(12, 51), AutoSize = true });
            txtAID.Location = new Point(46, 48);
            txtAID.Size = new Size(59, 22);
            txtAID.MaxLength = 6;
            txtAID.Text = "000000";
            Controls.Add(txtAID);
        }

        protected override void SendCommand()
        {
            byte[] byAID = HexToBytes(txtAID.Text);
            if (byAID == null || byAID.Length != 3) return;
            m_objSDK.Desfire_SelectApplication(byAID);
        }
    }
}
