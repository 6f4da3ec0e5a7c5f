using System.Drawing;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmGeneral_AutoPolling : frmCommandPanel
    {
        private RadioButton rbEnable = new RadioButton();
        private RadioButton rbDisable = new RadioButton();

        public frmGeneral_AutoPolling()
            : base("General → Auto Polling", "Turn the reader's auto polling on or off: with it on, the reader looks for cards by itself.")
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
            m_objSDK.General_AutoPolling(rbEnable.Checked ? cls_MP_SDK.Condition.Enable : cls_MP_SDK.Condition.Disable);
        }
    }
}
