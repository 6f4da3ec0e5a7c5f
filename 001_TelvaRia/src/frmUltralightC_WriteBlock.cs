using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmUltralightC_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();
        private TextBox txtData = new TextBox();

        public frmUltralightC_WriteBlock()
            : base("ISO14443A → Mifare Ultralight C → Write Page", "Follow the Mifare Ultralight C standard command to write data in 1 page. Each page has 4 bytes data (8 hex digits); pages 0 and 1 hold the UID and are read only. Pages 40 to 47 need an Ultralight C or EV1 authentication first.")
        {
            Controls.Add(new Label { Text = "Page Number", Location = new Point(12, 54), AutoSize = true });
            nmBlock.Location = new Point(109, 52);
            nmBlock.Maximum = 255;
            nmBlock.Size = new Size(94, 22);
            Controls.Add(nmBlock);
            Controls.Add(new Label { Text = "Data", Location = new Point(12, 84), AutoSize = true });
            txtData.Location = new Point(109, 81);
            txtData.MaxLength = 8;
            txtData.Size = new Size(94, 22);
            txtData.Text = "00000000";
            Controls.Add(txtData);
        }

        protected override void SendCommand()
        {
            // As the siblings: data of the wrong length sends nothing.
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null || byData.Length != 4) return;
            m_objSDK.ISO14443A_UltralightC_WritePage((uint)nmBlock.Value, byData);
        }
    }
}
