using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// The Parameter pane: frmMain puts the panel of the command picked in the tree in g_Panel.
    /// </summary>
    public class frmParameters : Form
    {
        public Panel g_Panel;

        public frmParameters()
        {
            g_Panel = new Panel();
            g_Panel.Dock = DockStyle.Fill;
            g_Panel.AutoScroll = true;
            Controls.Add(g_Panel);
            Text = "Parameter";
        }
    }
}
