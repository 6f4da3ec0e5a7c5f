using System.Drawing;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmGeneral_CF_DataInvert : frmCommandPanel
    {
        private RadioButton rbEnable = new RadioButton();
        private RadioButton rbDisable = new RadioButton();

        public frmGeneral_CF_DataInvert()
            : base("General → Config Output Format → Data Invert", "Put out a card's data bytes in reverse order (Enable) or as read (Disable).")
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
            m_objSDK.General_CF_DataInvert(rbEnable.Checked ? cls_MP_SDK.Condition.Enable : cls_MP_SDK.Condition.Disable);
        }
    }
}
