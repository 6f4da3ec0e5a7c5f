using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// Interface → Ethernet → Configuration (hidden in frmMain's menu).
    /// </summary>
    public class frmTCPConfig : Form
    {
        public frmTCPConfig()
        {
            Text = "TCP Configuration";
        }
    }
}
