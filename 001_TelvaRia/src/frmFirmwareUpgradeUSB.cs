using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    /// <summary>
    /// Firmware → Upgrade over the USB link: sends the chosen .bin file to the reader.
    /// </summary>
    public class frmFirmwareUpgradeUSB : Form
    {
        public string g_strFlilName = "";
        public cls_MP_SDK g_objSDK = null;

        public frmFirmwareUpgradeUSB()
        {
            Text = "Firmware Upgrade (USB)";
        }
    }
}
