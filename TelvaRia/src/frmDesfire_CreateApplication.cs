/*
 * Panel for Create Application. It reads an AID of 6 hex digits, key settings and a key count,
 * converts the AID to 3 bytes and sends all three to the SDK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_CreateApplication : frmCommandPanel
    {
        private TextBox txtAID = new TextBox();
        private NumericUpDown nmKeySettings = new NumericUpDown();
        private NumericUpDown nmKeys = new NumericUpDown();

        public frmDesfire_CreateApplication()
            : base("ISO14443A → Mifare Desfire EV1 → Create Application", "Create Application is the Mifare Desfire standard command, sent at the PICC level: AID, 3 bytes, 6 hex digits; key settings in hex (bits 7-4 change key access right, bit 3 configuration changeable, bit 2 free create/delete, bit 1 free directory list access, bit 0 allow master key change); number of keys 1-14, all zero at first.The detail reference the Mifare Desfire standard document.")
        {
            // Rows are placed by hand at fixed points rather than through AddRow: labels at x 12,
            // inputs at x 124, and rows 30 pixels apart starting at y 50.
            Controls.Add(new Label { Text = "AID", Location = new Point(12, 52), AutoSize = true });
            txtAID.Location = new Point(124, 50);
            txtAID.Size = new Size(59, 22);
            txtAID.MaxLength = 6;
            txtAID.Text = "000001";
            Controls.Add(txtAID);
            Controls.Add(new Label { Text = "Key Settings", Location = new Point(12, 82), AutoSize = true });
            nmKeySettings.Location = new Point(124, 80);
            nmKeySettings.Size = new Size(58, 22);
            nmKeySettings.Maximum = 255;
            nmKeySettings.Hexadecimal = true;
            // The default 0x0F has a high nibble of 0, so the change key access right is key 0.
            // Bits 3-0 are all set, so all four conditions start enabled.
            nmKeySettings.Value = 0x0F;
            nmKeySettings.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmKeySettings);
            Controls.Add(new Label { Text = "Number of Keys", Location = new Point(12, 112), AutoSize = true });
            nmKeys.Location = new Point(124, 110);
            nmKeys.Size = new Size(58, 22);
            // Minimum 1 and Maximum 14 hold the key count to 1-14.
            nmKeys.Minimum = 1;
            nmKeys.Maximum = 14;
            nmKeys.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmKeys);
        }

        protected override void SendCommand()
        {
            byte[] byAID = HexToBytes(txtAID.Text);
            // Only an AID that converts to exactly 3 bytes is sent; anything else returns without
            // a call.
            if (byAID == null || byAID.Length != 3) return;
            m_objSDK.Desfire_CreateApplication(byAID, (int)nmKeySettings.Value, (int)nmKeys.Value);
        }
    }
}
