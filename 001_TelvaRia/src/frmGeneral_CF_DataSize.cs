using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_CF_DataSize : frmCommandPanel
    {
        private NumericUpDown nmSize = new NumericUpDown();

        public frmGeneral_CF_DataSize()
            : base("General → Config Output Format → Data Size", "Set how many of a card's data bytes the reader puts out (0 for all; the reader takes at most 10).")
        {
            Controls.Add(new Label { Text = "Data Size", Location = new Point(12, 54), AutoSize = true });
            nmSize.Location = new Point(109, 52);
            nmSize.Size = new Size(80, 22);
            nmSize.Maximum = 255;
            Controls.Add(nmSize);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_CF_DataSize((int)nmSize.Value);
        }
    }
}
