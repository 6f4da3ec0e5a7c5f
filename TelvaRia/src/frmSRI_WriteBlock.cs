/*
 * Writes one SRI block. The constructor adds block and data rows, and SendCommand turns the data's
 * 8 hex digits into bytes and passes them with the block number to ISO14443B_SRI_WriteBlock.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRI_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;
        private TextBox txtData;

        public frmSRI_WriteBlock()
            : base("ISO14443B → SRI Series → Write Block", "Write data in 1 block of the SRI tag. Each block has 4 bytes data, 8 hex digits.")
        {
            nmBlock = AddRow("Block Number", new NumericUpDown { Size = new Size(80, 22), Maximum = 255, TextAlign = HorizontalAlignment.Right });
            txtData = AddRow("Data", new TextBox { Size = new Size(80, 22), MaxLength = 8, Text = "00000000" });
        }

        protected override void SendCommand()
        {
            // Data that is not 4 bytes of hex sends nothing.
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null || byData.Length != 4) return;
            // The decimal block number is cast to uint; any value from 0 to 255 that the control
            // allows fits.
            m_objSDK.ISO14443B_SRI_WriteBlock((uint)nmBlock.Value, byData);
        }
    }
}
