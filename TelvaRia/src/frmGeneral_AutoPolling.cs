using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmGeneral_AutoPolling : frmCommandPanel
    {
        private RadioButton rbEnable = new RadioButton { Text = "Enable" };
        private RadioButton rbDisable = new RadioButton { Text = "Disable" };

        public frmGeneral_AutoPolling()
            : base("General → Auto Polling", "Turn the reader's auto polling on or off: with it on, the reader looks for cards by itself.")
        {
            AddChoice(rbEnable, rbDisable);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_AutoPolling(rbEnable.Checked ? cls_MP_SDK.Condition.Enable : cls_MP_SDK.Condition.Disable);
        }
    }
}
