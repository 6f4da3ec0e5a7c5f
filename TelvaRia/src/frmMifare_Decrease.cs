using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmMifare_Decrease : frmCommandPanel
    {
        private NumericUpDown nmBlock;
        private ComboBox cboKeyType;
        private TextBox txtKey;
        private NumericUpDown nmValue;

        public frmMifare_Decrease()
            : base("ISO14443A → Mifare Classic → Decrease", "Authenticate the block's sector with key A or key B (6 bytes, 12 hex digits) and subtract the value from the value block's value. The block must be in the value format (see Write Block); the new value is shown.")
        {
            nmBlock = AddRow("Block Number", new NumericUpDown { Maximum = 255, Size = new Size(94, 22) });
            cboKeyType = AddRow("Key Type", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(94, 22) });
            cboKeyType.Items.AddRange(new object[] { "Key A", "Key B" });
            cboKeyType.SelectedIndex = 0;
            txtKey = AddRow("Key", new TextBox { MaxLength = 12, Size = new Size(120, 22), Text = "FFFFFFFFFFFF" });
            // Minimum stays 0 and Maximum is int.MaxValue, so the int cast always holds the value.
            nmValue = AddRow("Value", new NumericUpDown { Maximum = int.MaxValue, Size = new Size(120, 22), Value = 1 });
        }

        protected override void SendCommand()
        {
            // A key of the wrong length sends nothing.
            byte[] byKey = HexToBytes(txtKey.Text);
            if (byKey == null || byKey.Length != 6) return;
            // The key type goes as SelectedIndex: 0 for Key A, 1 for Key B.
            m_objSDK.ISO14443A_Mifare_Decrease((uint)nmBlock.Value, cboKeyType.SelectedIndex, byKey, (int)nmValue.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // The new value is the 4 bytes from offset 6, taken in machine byte order, low byte
            // first on Windows. Example: 05 00 00 00 shows 5.
            m_strResponse += "Value:" + BitConverter.ToInt32(pRxBytes, 6) + Environment.NewLine;
        }
    }
}
