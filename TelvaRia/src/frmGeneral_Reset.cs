using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_Reset : frmCommandPanel
    {
        public frmGeneral_Reset()
            : base("General → Reset", "Restart the reader: the LEDs go back to their start state, and with auto execute on the reader runs its commands.")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.General_Reset();
        }
    }
}
