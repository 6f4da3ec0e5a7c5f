using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// The Response pane: the panels write the reader's parsed reply into txtResponse.
    /// </summary>
    public class frmResponse : Form
    {
        public RichTextBox txtResponse;

        public frmResponse()
        {
            txtResponse = new RichTextBox();
            txtResponse.Dock = DockStyle.Fill;
            txtResponse.ReadOnly = true;
            txtResponse.BackColor = Color.White;
            txtResponse.Font = new Font("Consolas", 9F);
            Controls.Add(txtResponse);
            Text = "Response";
        }
    }
}
