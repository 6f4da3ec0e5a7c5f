using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO15693_LockBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;

        public frmISO15693_LockBlock()
            : base("ISO15693 → Standard → Lock Block", "Follow the ISO15693 standard command to lock 1 block. A locked block can not be written or locked again; Get Block Security Status shows it.")
        {
            // Minimum stays 0, so the uint cast never sees a negative block number. Blocks 0 to
            // 1024 can be chosen.
            nmBlock = AddRow("Block Number", new NumericUpDown { Maximum = 1024, Size = new Size(80, 22), TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO15693_Lock((uint)nmBlock.Value);
        }
    }
}
