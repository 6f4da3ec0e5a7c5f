using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_CF_Default : frmCommandPanel
    {
        public frmGeneral_CF_Default()
            : base("General → Config Output Format → Default", "Set the output format back to its default: no preamble or postamble, hex, not inverted, all bytes.")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.General_CF_Default();
        }
    }
}
