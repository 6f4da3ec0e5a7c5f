using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmMifare_Decrease : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();
        private ComboBox cboKeyType = new ComboBox();
        private TextBox txtKey = new TextBox();
        private NumericUpDown nmValue = new NumericUpDown();

        public frmMifare_Decrease()
            : base("ISO14443A → Mifare Classic → Decrease", "Authenticate the block's sector with key A or key B (6 bytes, 12 hex digits) and subtract the value from the value block's value. The block must be in the value format (see Write Block); the new value is shown.")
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
            Controls.Add(new Label { Text = "Value", Location = new Point(12, 144), AutoSize = true });
            nmValue.Location = new Point(109, 142);
            nmValue.Maximum = int.MaxValue;
            nmValue.Size = new Size(120, 22);
            nmValue.Value = 1;
            Controls.Add(nmValue);
        }

        protected override void SendCommand()
        {
            // As the siblings: a key of the wrong length sends nothing.
            byte[] byKey = HexToBytes(txtKey.Text);
            if (byKey == null || byKey.Length != 6) return;
            m_objSDK.ISO14443A_Mifare_Decrease((uint)nmBlock.Value, cboKeyType.SelectedIndex, byKey, (int)nmValue.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            m_strResponse += "Value:" + BitConverter.ToInt32(pRxBytes, 6) + Environment.NewLine;
        }
    }
}
