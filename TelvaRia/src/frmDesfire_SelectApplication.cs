using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_SelectApplication : frmCommandPanel
    {
        private TextBox txtAID;

        public frmDesfire_SelectApplication()
            : base("ISO14443A → Mifare Desfire EV1 → Select Application", "Select Application is the Mifare Desfire standard command: AID, 3 bytes, 6 hex digits; 000000 selects the PICC level. It ends the authentication.The detail reference the Mifare Desfire standard document.")
        {
            txtAID = AddRow("AID", new TextBox { Size = new Size(59, 22), MaxLength = 6, Text = "000000" });
        }

        protected override void SendCommand()
        {
            byte[] byAID = HexToBytes(txtAID.Text);
            // Returns without sending unless the text converts to exactly three bytes. 000000 goes
            // back to the PICC level and ends authentication.
            if (byAID == null || byAID.Length != 3) return;
            m_objSDK.Desfire_SelectApplication(byAID);
        }
    }
}
