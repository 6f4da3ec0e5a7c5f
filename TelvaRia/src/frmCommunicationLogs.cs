using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// The Communication Logs pane: frmMain writes the SDK's log of sent and received frames here.
    /// </summary>
    public class frmCommunicationLogs : Form
    {
        public TextBox txtCommunicationLogs;

        public frmCommunicationLogs()
        {
            txtCommunicationLogs = new TextBox();
            txtCommunicationLogs.Dock = DockStyle.Fill;
            txtCommunicationLogs.Multiline = true;
            txtCommunicationLogs.ReadOnly = true;
            txtCommunicationLogs.ScrollBars = ScrollBars.Vertical;
            txtCommunicationLogs.BackColor = Color.White;
            txtCommunicationLogs.Font = new Font("Consolas", 9F);
            Controls.Add(txtCommunicationLogs);
            Text = "Communication Logs";
        }
    }
}
