using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    /// <summary>
    /// Interface → Ethernet → Connect (hidden in frmMain's menu).
    /// </summary>
    public class frmTCPConnection : Form
    {
        public cls_MP_SDK g_objSDK = null;
        public bool g_bResult = false;
        public string g_strMessage = "";
        public string g_strTrigger = "";

        public frmTCPConnection()
        {
            Text = "TCP Connection";
        }
    }
}
