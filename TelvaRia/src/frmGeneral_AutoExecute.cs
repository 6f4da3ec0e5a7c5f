using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmGeneral_AutoExecute : frmCommandPanel
    {
        private RadioButton rbEnable = new RadioButton { Text = "Enable" };
        private RadioButton rbDisable = new RadioButton { Text = "Disable" };

        public frmGeneral_AutoExecute()
            : base("General → Auto Execute", "Turn auto execute on or off: with it on, the reader runs the commands sent from the Config Command pane by itself each time it starts.")
        {
            AddChoice(rbEnable, rbDisable);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_AutoExecute(rbEnable.Checked ? cls_MP_SDK.Condition.Enable : cls_MP_SDK.Condition.Disable);
        }
    }
}
