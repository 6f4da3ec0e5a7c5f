using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmMifarePlus_Test : frmCommandPanel
    {
        private NumericUpDown nmBlock;
        private ComboBox cboKeyType;
        private TextBox txtKey;

        public frmMifarePlus_Test()
            : base("ISO14443A → Mifare Plus → Test", "Test the card's Mifare Plus security level 3 access: authenticate the block's sector with its AES key A or key B (16 bytes, 32 hex digits) and read the block's 16 bytes. Blocks 0 to 63, as the Mifare Classic sectors; the AES keys are all FF when delivered.")
        {
            nmBlock = AddRow("Block Number", new NumericUpDown { Maximum = 255, Size = new Size(94, 22) });
            cboKeyType = AddRow("Key Type", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(94, 22) });
            cboKeyType.Items.AddRange(new object[] { "Key A", "Key B" });
            cboKeyType.SelectedIndex = 0;
            // The default is 16 bytes of FF, the delivered AES key according to the information
            // text.
            txtKey = AddRow("AES Key", new TextBox { MaxLength = 32, Size = new Size(260, 22), Text = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF" });
        }

        protected override void SendCommand()
        {
            // A key of the wrong length sends nothing.
            byte[] byKey = HexToBytes(txtKey.Text);
            if (byKey == null || byKey.Length != 16) return;
            // The key type goes as SelectedIndex, taken from the order the items were added: 0 for
            // Key A, 1 for Key B.
            m_objSDK.ISO14443A_MifarePlus_Test((uint)nmBlock.Value, cboKeyType.SelectedIndex, byKey);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("Data:", pRxBytes);
        }
    }
}
