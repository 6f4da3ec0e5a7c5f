using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_Buzzer : frmCommandPanel
    {
        private NumericUpDown nmTime = new NumericUpDown();

        public frmGeneral_Buzzer()
            : base("General → Buzzer", "Sound the reader's buzzer once: the beep time in units of 10 ms (1 to 255).")
        {
            Controls.Add(new Label { Text = "Time(x10ms)", Location = new Point(12, 54), AutoSize = true });
            nmTime.Location = new Point(109, 52);
            nmTime.Size = new Size(80, 22);
            nmTime.Minimum = 1;
            nmTime.Maximum = 255;
            nmTime.Value = 10;
            Controls.Add(nmTime);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_Buzzer((int)nmTime.Value);
        }
    }
}
