using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmMifare_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;
        private ComboBox cboKeyType;
        private TextBox txtKey;

        public frmMifare_ReadBlock()
            : base("ISO14443A → Mifare Classic → Read Block", "Authenticate the block's sector with key A or key B (6 bytes, 12 hex digits) and read the block's 16 bytes. Mifare Classic 1K has blocks 0 to 63; the last block of each sector holds key A (read as zeros), the access bits and key B.")
        {
            nmBlock = AddRow("Block Number", new NumericUpDown { Maximum = 255, Size = new Size(94, 22) });
            cboKeyType = AddRow("Key Type", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(94, 22) });
            cboKeyType.Items.AddRange(new object[] { "Key A", "Key B" });
            cboKeyType.SelectedIndex = 0;
            // The default key is six FF bytes. Any key must be exactly 6 bytes, or nothing is
            // sent.
            txtKey = AddRow("Key", new TextBox { MaxLength = 12, Size = new Size(120, 22), Text = "FFFFFFFFFFFF" });
        }

        protected override void SendCommand()
        {
            // A key of the wrong length sends nothing.
            byte[] byKey = HexToBytes(txtKey.Text);
            if (byKey == null || byKey.Length != 6) return;
            // The key type goes as SelectedIndex: 0 for Key A, 1 for Key B.
            m_objSDK.ISO14443A_Mifare_ReadBlock((uint)nmBlock.Value, cboKeyType.SelectedIndex, byKey);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // The block's 16 bytes are listed in hex.
            ShowHex("Data:", pRxBytes);
        }
    }
}
