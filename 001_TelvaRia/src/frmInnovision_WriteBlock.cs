using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmInnovision_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();
        private TextBox txtData = new TextBox();

        public frmInnovision_WriteBlock()
            : base("ISO14443A → Innovision → Write Data", "Write a block (8 bytes, 16 hex digits) of the Innovision tag; block 0 (the UID) cannot be written.")
        {
            Controls.Add(new Label { Text = "Block Number", Location = new Point(12, 54), AutoSize = true });
            nmBlock.Location = new Point(109, 51);
            nmBlock.Size = new Size(80, 22);
            nmBlock.Maximum = 255;
            nmBlock.Value = 1;
            nmBlock.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmBlock);
            Controls.Add(new Label { Text = "Data", Location = new Point(12, 84), AutoSize = true });
            txtData.Location = new Point(109, 81);
            txtData.Size = new Size(140, 22);
            txtData.MaxLength = 16;
            txtData.Text = "0011223344556677";
            Controls.Add(txtData);
            Controls.Add(new Label { Text = "(8 Bytes)", Location = new Point(255, 84), AutoSize = true });
        }

        protected override void SendCommand()
        {
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null || byData.Length != 8) return;
            m_objSDK.ISO14443A_Innovision_WriteBlock((uint)nmBlock.Value, byData);
        }
    }
}
