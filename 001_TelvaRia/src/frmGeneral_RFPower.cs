using System.Drawing;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmGeneral_RFPower : frmCommandPanel
    {
        private RadioButton rbTurnOn = new RadioButton();
        private RadioButton rbTurnOff = new RadioButton();

        public frmGeneral_RFPower()
            : base("General → RF Power", "Turn the reader's RF field on or off.")
        {
            rbTurnOn.Text = "Turn On";
            rbTurnOn.AutoSize = true;
            rbTurnOn.Checked = true;
            rbTurnOn.Location = new Point(12, 51);
            rbTurnOff.Text = "Turn Off";
            rbTurnOff.AutoSize = true;
            rbTurnOff.Location = new Point(12, 75);
            Controls.Add(rbTurnOn);
            Controls.Add(rbTurnOff);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_RFPower(rbTurnOn.Checked ? cls_MP_SDK.Condition.Enable : cls_MP_SDK.Condition.Disable);
        }
    }
}
