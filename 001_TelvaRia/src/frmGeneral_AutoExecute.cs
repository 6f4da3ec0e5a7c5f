using System.Drawing;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmGeneral_AutoExecute : frmCommandPanel
    {
        private RadioButton rbEnable = new RadioButton();
        private RadioButton rbDisable = new RadioButton();

        public frmGeneral_AutoExecute()
            : base("General → Auto Execute", "Turn auto execute on or off: with it on, the reader runs the commands sent from the Config Command pane by itself each time it starts.")
        {
            rbEnable.Text = "Enable";
            rbEnable.AutoSize = true;
            rbEnable.Checked = true;
            rbEnable.Location = new Point(12, 51);
            rbDisable.Text = "Disable";
            rbDisable.AutoSize = true;
            rbDisable.Location = new Point(12, 75);
            Controls.Add(rbEnable);
            Controls.Add(rbDisable);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_AutoExecute(rbEnable.Checked ? cls_MP_SDK.Condition.Enable : cls_MP_SDK.Condition.Disable);
        }
    }
}
