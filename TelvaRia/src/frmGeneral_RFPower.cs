using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmGeneral_RFPower : frmCommandPanel
    {
        private RadioButton rbTurnOn = new RadioButton { Text = "Turn On" };
        private RadioButton rbTurnOff = new RadioButton { Text = "Turn Off" };

        public frmGeneral_RFPower()
            : base("General → RF Power", "Turn the reader's RF field on or off.")
        {
            AddChoice(rbTurnOn, rbTurnOff);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_RFPower(rbTurnOn.Checked ? cls_MP_SDK.Condition.Enable : cls_MP_SDK.Condition.Disable);
        }
    }
}
