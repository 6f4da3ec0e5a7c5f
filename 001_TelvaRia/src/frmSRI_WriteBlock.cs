using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRI_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();
        private TextBox txtData = new TextBox();

        public frmSRI_WriteBlock()
            : base("ISO14443B → SRI Series → Write Block", "Write data in 1 block of the SRI tag. Each block has 4 bytes data, 8 hex digits.")
        {
            Controls.Add(new Label { Text = "Block Number", Location = new Point(12, 54), AutoSize = true });
            nmBlock.Location = new Point(109, 52);
            nmBlock.Size = new Size(80, 22);
            nmBlock.Maximum = 255;
            nmBlock.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmBlock);
            Controls.Add(new Label { Text = "Data", Location = new Point(12, 83), AutoSize = true });
            txtData.Location = new Point(109, 80);
            txtData.Size = new Size(80, 22);
            txtData.MaxLength = 8;
            txtData.Text = "00000000";
            Controls.Add(txtData);
        }

        protected override void SendCommand()
        {
            // Data that is not 4 bytes of hex sends nothing.
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null || byData.Length != 4) return;
            m_objSDK.ISO14443B_SRI_WriteBlock((uint)nmBlock.Value, byData);
        }
    }
}
