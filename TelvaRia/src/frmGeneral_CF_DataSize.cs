using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_CF_DataSize : frmCommandPanel
    {
        private NumericUpDown nmSize;

        public frmGeneral_CF_DataSize()
            : base("General → Config Output Format → Data Size", "Set how many of a card's data bytes the reader puts out (0 for all; the reader takes at most 10).")
        {
            nmSize = AddRow("Data Size", new NumericUpDown { Size = new Size(80, 22), Maximum = 255 });
        }

        protected override void SendCommand()
        {
            m_objSDK.General_CF_DataSize((int)nmSize.Value);
        }
    }
}
