using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmGeneral_CF_DataInvert : frmCommandPanel
    {
        private RadioButton rbEnable = new RadioButton { Text = "Enable" };
        private RadioButton rbDisable = new RadioButton { Text = "Disable" };

        public frmGeneral_CF_DataInvert()
            : base("General → Config Output Format → Data Invert", "Put out a card's data bytes in reverse order (Enable) or as read (Disable).")
        {
            AddChoice(rbEnable, rbDisable);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_CF_DataInvert(rbEnable.Checked ? cls_MP_SDK.Condition.Enable : cls_MP_SDK.Condition.Disable);
        }
    }
}
