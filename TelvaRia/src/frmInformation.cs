using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// The dialog a panel's Information button opens: the command's name and what it does.
    /// </summary>
    public class frmInformation : Form
    {
        /// <summary>
        /// Set both before showing the dialog. They are copied into the controls only in the Load
        /// handler, so later changes are not shown.
        /// </summary>
        public string g_strCommandName = "";
        public string g_strContent = "";
        private Label labCommandName;
        private TextBox txtContent;
        private Button btnOK;

        public frmInformation()
        {
            labCommandName = new Label();
            labCommandName.Location = new Point(12, 12);
            labCommandName.Size = new Size(416, 20);
            labCommandName.Font = new Font("Consolas", 10F, FontStyle.Bold);
            txtContent = new TextBox();
            txtContent.Location = new Point(12, 40);
            txtContent.Size = new Size(416, 150);
            txtContent.Multiline = true;
            txtContent.ReadOnly = true;
            txtContent.ScrollBars = ScrollBars.Vertical;
            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Location = new Point(353, 200);
            // Clicking OK closes a modal dialog with DialogResult.OK, and AcceptButton lets Enter
            // do the same.
            btnOK.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { labCommandName, txtContent, btnOK });
            AcceptButton = btnOK;
            ClientSize = new Size(440, 235);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // CenterParent centres the dialog on its owner when it is opened with ShowDialog.
            StartPosition = FormStartPosition.CenterParent;
            Font = new Font("Consolas", 9F);
            Text = "Information";
            Load += new EventHandler(frmInformation_Load);
        }

        private void frmInformation_Load(object sender, EventArgs e)
        {
            labCommandName.Text = g_strCommandName;
            txtContent.Text = g_strContent;
        }
    }
}
