using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmMifare_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();
        private ComboBox cboKeyType = new ComboBox();
        private TextBox txtKey = new TextBox();
        private TextBox txtData = new TextBox();

        public frmMifare_WriteBlock()
            : base("ISO14443A → Mifare Classic → Write Block", "Authenticate the block's sector with key A or key B (6 bytes, 12 hex digits) and write 16 bytes (32 hex digits) to the block. Block 0 is read only; writing the last block of a sector sets its keys and access bits. A value block holds the value (4 bytes, low byte first), its inverse, the value again and the block address, its inverse, the address, its inverse.")
        {
            Controls.Add(new Label { Text = "Block Number", Location = new Point(12, 54), AutoSize = true });
            nmBlock.Location = new Point(109, 52);
            nmBlock.Maximum = 255;
            nmBlock.Size = new Size(94, 22);
            Controls.Add(nmBlock);
            Controls.Add(new Label { Text = "Key Type", Location = new Point(12, 84), AutoSize = true });
            cboKeyType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboKeyType.Items.AddRange(new object[] { "Key A", "Key B" });
            cboKeyType.Location = new Point(109, 81);
            cboKeyType.Size = new Size(94, 22);
            cboKeyType.SelectedIndex = 0;
            Controls.Add(cboKeyType);
            Controls.Add(new Label { Text = "Key", Location = new Point(12, 114), AutoSize = true });
            txtKey.Location = new Point(109, 111);
            txtKey.MaxLength = 12;
            txtKey.Size = new Size(120, 22);
            txtKey.Text = "FFFFFFFFFFFF";
            Controls.Add(txtKey);
            Controls.Add(new Label { Text = "Data", Location = new Point(12, 144), AutoSize = true });
            txtData.Location = new Point(109, 141);
            txtData.MaxLength = 32;
            txtData.Size = new Size(260, 22);
            txtData.Text = "00000000000000000000000000000000";
            Controls.Add(txtData);
        }

        protected override void SendCommand()
        {
            // As the siblings: a key or data of the wrong length sends nothing.
            byte[] byKey = HexToBytes(txtKey.Text);
            byte[] byData = HexToBytes(txtData.Text);
            if (byKey == null || byKey.Length != 6 || byData == null || byData.Length != 16) return;
            m_objSDK.ISO14443A_Mifare_WriteBlock((uint)nmBlock.Value, cboKeyType.SelectedIndex, byKey, byData);
        }
    }
}
