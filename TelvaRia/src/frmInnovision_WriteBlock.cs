using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmInnovision_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;
        private TextBox txtData;

        public frmInnovision_WriteBlock()
            : base("ISO14443A → Innovision → Write Data", "Write a block (8 bytes, 16 hex digits) of the Innovision tag; block 0 (the UID) cannot be written.")
        {
            // Starts at block 1 because block 0 holds the UID and cannot be written.
            nmBlock = AddRow("Block Number", new NumericUpDown { Size = new Size(80, 22), Maximum = 255, Value = 1, TextAlign = HorizontalAlignment.Right });
            txtData = AddRow("Data", new TextBox { Size = new Size(140, 22), MaxLength = 16, Text = "0011223344556677" });
            Controls.Add(new Label { Text = "(8 Bytes)", Location = new Point(255, 84), AutoSize = true });
        }

        protected override void SendCommand()
        {
            byte[] byData = HexToBytes(txtData.Text);
            // Only exactly 8 bytes are sent. Any other length, or text that is not whole hex
            // pairs, sends nothing.
            if (byData == null || byData.Length != 8) return;
            m_objSDK.ISO14443A_Innovision_WriteBlock((uint)nmBlock.Value, byData);
        }
    }
}
