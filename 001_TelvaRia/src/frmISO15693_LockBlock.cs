using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO15693_LockBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock = new NumericUpDown();

        public frmISO15693_LockBlock()
            : base("ISO15693 → Standard → Lock Block", "Follow the ISO15693 standard command to lock 1 block. A locked block can not be written or locked again; Get Block Security Status shows it.")
        {
            Controls.Add(new Label { Text = "Block Number", Location = new Point(12, 54), AutoSize = true });
            nmBlock.Location = new Point(109, 52);
            nmBlock.Maximum = 1024;
            nmBlock.Size = new Size(80, 22);
            nmBlock.TextAlign = HorizontalAlignment.Right;
            Controls.Add(nmBlock);
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO15693_Lock((uint)nmBlock.Value);
        }
    }
}
