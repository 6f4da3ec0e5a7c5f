using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_Buzzer : frmCommandPanel
    {
        private NumericUpDown nmTime;

        public frmGeneral_Buzzer()
            : base("General → Buzzer", "Sound the reader's buzzer once: the beep time in units of 10 ms (1 to 255).")
        {
            nmTime = AddRow("Time(x10ms)", new NumericUpDown { Size = new Size(80, 22), Minimum = 1, Maximum = 255, Value = 10 });
        }

        protected override void SendCommand()
        {
            m_objSDK.General_Buzzer((int)nmTime.Value);
        }
    }
}
