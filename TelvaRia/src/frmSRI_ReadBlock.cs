/*
 * Reads one 4-byte SRI block: SendCommand sends the selected block number to the SDK, and ShowData
 * shows the reply in hex after Data:.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRI_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;

        public frmSRI_ReadBlock()
            : base("ISO14443B → SRI Series → Read Block", "Read 1 block of the SRI tag. Each block has 4 bytes data.")
        {
            // Block numbers run from 0 to 255 and are shown right-aligned; no tighter limit is
            // applied before the call.
            nmBlock = AddRow("Block Number", new NumericUpDown { Size = new Size(80, 22), Maximum = 255, TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_SRI_ReadBlock((uint)nmBlock.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("Data:", pRxBytes);
        }
    }
}
