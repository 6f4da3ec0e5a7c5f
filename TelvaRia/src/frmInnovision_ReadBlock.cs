using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmInnovision_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;

        public frmInnovision_ReadBlock()
            : base("ISO14443A → Innovision → Read Data", "Read a block (8 bytes) of the Innovision tag; block 0 holds the UID.")
        {
            // Blocks 0 to 255 can be asked for. Block 0 returns the UID, and each block reads as 8
            // bytes.
            nmBlock = AddRow("Block Number", new NumericUpDown { Size = new Size(80, 22), Maximum = 255, TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_Innovision_ReadBlock((uint)nmBlock.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("Data:", pRxBytes);
        }
    }
}
