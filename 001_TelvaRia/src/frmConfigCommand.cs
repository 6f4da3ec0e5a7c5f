using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    /// <summary>
    /// The Config Command pane: the panels' Add buttons put their command here, a row with its
    /// name and its frame.
    /// </summary>
    public class frmConfigCommand : Form
    {
        public cls_MP_SDK m_objSDK = null;
        private ListView lvCommands;

        public frmConfigCommand()
        {
            lvCommands = new ListView();
            lvCommands.Dock = DockStyle.Fill;
            lvCommands.View = View.Details;
            lvCommands.FullRowSelect = true;
            lvCommands.Columns.Add("Command", 180);
            lvCommands.Columns.Add("Frame", 200);
            Controls.Add(lvCommands);
            Text = "Config Command";
        }

        public void AddCommand(string strName, byte[] byFrame)
        {
            string strFrame = "";
            if (byFrame != null) foreach (byte b in byFrame) strFrame += b.ToString("X2");
            lvCommands.Items.Add(new ListViewItem(new string[] { strName, strFrame }));
        }
    }
}
