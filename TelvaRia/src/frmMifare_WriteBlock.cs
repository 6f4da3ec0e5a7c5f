/*
 * Collects a block number, key type, key and data, and writes one Mifare Classic block through the
 * SDK. The constructor adds the four rows through AddRow, which hands each control back to be kept
 * in a field. SendCommand converts both hex fields to bytes and calls ISO14443A_Mifare_WriteBlock
 * only when the key is 6 bytes and the data 16.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmMifare_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;
        private ComboBox cboKeyType;
        private TextBox txtKey;
        private TextBox txtData;

        public frmMifare_WriteBlock()
            : base("ISO14443A → Mifare Classic → Write Block", "Authenticate the block's sector with key A or key B (6 bytes, 12 hex digits) and write 16 bytes (32 hex digits) to the block. Block 0 is read only; writing the last block of a sector sets its keys and access bits. A value block holds the value (4 bytes, low byte first), its inverse, the value again and the block address, its inverse, the address, its inverse.")
        {
            // The NumericUpDown limits the block to 0 to 255, so the uint cast in SendCommand
            // never gets a negative number.
            nmBlock = AddRow("Block Number", new NumericUpDown { Maximum = 255, Size = new Size(94, 22) });
            cboKeyType = AddRow("Key Type", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(94, 22) });
            // Item order fixes the key type that is sent: index 0 is Key A and index 1 is Key B.
            cboKeyType.Items.AddRange(new object[] { "Key A", "Key B" });
            cboKeyType.SelectedIndex = 0;
            txtKey = AddRow("Key", new TextBox { MaxLength = 12, Size = new Size(120, 22), Text = "FFFFFFFFFFFF" });
            txtData = AddRow("Data", new TextBox { MaxLength = 32, Size = new Size(260, 22), Text = "00000000000000000000000000000000" });
        }

        protected override void SendCommand()
        {
            // A key or data of the wrong length sends nothing.
            byte[] byKey = HexToBytes(txtKey.Text);
            byte[] byData = HexToBytes(txtData.Text);
            if (byKey == null || byKey.Length != 6 || byData == null || byData.Length != 16) return;
            m_objSDK.ISO14443A_Mifare_WriteBlock((uint)nmBlock.Value, cboKeyType.SelectedIndex, byKey, byData);
        }
    }
}
