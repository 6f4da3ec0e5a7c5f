/*
 * Writes 4 bytes to one Ultralight EV1 page. The constructor adds page and data rows, and
 * SendCommand converts the 8 hex digits and calls ISO14443A_UltralightEV1_WritePage only when
 * exactly 4 bytes come out.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmUltralightEV1_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;
        private TextBox txtData;

        public frmUltralightEV1_WriteBlock()
            : base("ISO14443A → Mifare Ultralight EV1 → Write Page", "Follow the Mifare Ultralight EV1 standard command to write data in 1 page. Each page has 4 bytes data (8 hex digits); pages 0 and 1 hold the UID and are read only. Pages 40 to 47 need an Ultralight C or EV1 authentication first.")
        {
            nmBlock = AddRow("Page Number", new NumericUpDown { Maximum = 255, Size = new Size(94, 22) });
            // MaxLength 8 stops the entry at the 8 hex digits that make the 4 bytes SendCommand
            // requires.
            txtData = AddRow("Data", new TextBox { MaxLength = 8, Size = new Size(94, 22), Text = "00000000" });
        }

        protected override void SendCommand()
        {
            // Data of the wrong length sends nothing.
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null || byData.Length != 4) return;
            m_objSDK.ISO14443A_UltralightEV1_WritePage((uint)nmBlock.Value, byData);
        }
    }
}
