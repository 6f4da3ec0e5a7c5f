using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmMifare_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();
        private ComboBox cboKeyType = new ComboBox();
        private TextBox txtKey = new TextBox();

        public frmMifare_ReadBlock()
            : base("ISO14443A → Mifare Classic → Read Block", "Authenticate the block's sector with key A or key B (6 bytes, 12 hex digits) and read the block's 16 bytes. Mifare Classic 1K has blocks 0 to 63; the last block of each sector holds key A (read as zeros), the access bits and key B.")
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
        }

        protected override void SendCommand()
        {
            // As the siblings: a key of the wrong length sends nothing.
            byte[] byKey = HexToBytes(txtKey.Text);
            if (byKey == null || byKey.Length != 6) return;
            m_objSDK.ISO14443A_Mifare_ReadBlock((uint)nmBlock.Value, cboKeyType.SelectedIndex, byKey);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            string strData = "";
            for (int i = 0; i < pRxBytes[2] - 3; i++) strData += pRxBytes[i + 6].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
        }
    }
}
