/*
 * Hosts a borderless child panel that asks the reader, through the host's SDK object, for the
 * security status of one ISO15693 block and prints the reply into the host's response box. A send
 * click subscribes the DataReceive handler and issues the request. The handler unsubscribes
 * itself, checks the frame length against byte 2, then formats either the error from status byte 5
 * or the lock flag from byte 6. m_strResponse keeps the last formatted reply so Shown can restore
 * it, and ParentChanged drops any pending subscription. The host must assign m_objSDK and
 * m_txtResponse before the panel sends or displays anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObvaRa;
using System.Media;

namespace TelvaRia
{
    /// <summary>
    /// Panel asking whether one block is locked; like the write panel it is hosted with TopLevel
    /// cleared and needs m_objSDK and m_txtResponse set by the host.
    /// </summary>
    public class frmISO15693_GetBlockSecurityStatus : Form
    {
        /// <summary>
        /// Read-only view of the last formatted reply; it stays empty until a frame passes the
        /// length check and is cleared again on each send.
        /// </summary>
        public string strResponse
        {
            get
            {
                return m_strResponse;
            }
        }

        /// <summary>
        /// Reader object assigned by the host; the send handler returns early while it is null.
        /// </summary>
        public cls_MP_SDK m_objSDK;
        /// <summary>
        /// Output box owned by the host, written by the receive handler, the send handler and
        /// Shown.
        /// </summary>
        public RichTextBox m_txtResponse;
        private string m_strResponse = "";

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private Label label1;
        private NumericUpDown nmBlock;

        public frmISO15693_GetBlockSecurityStatus()
        {
            InitializeComponent();
            // Cleared after InitializeComponent so the form can be added to a parent's Controls
            // like an ordinary control, which WinForms refuses for a top-level form.
            TopLevel = false;
        }

        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // Removed first so each send produces at most one handled reply.
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            byte[] bytRxData = m_objSDK.RxData;
            if (bytRxData == null) return;
            int intLen = m_objSDK.RxData.Length;


            // Only a frame whose total length is byte 2 plus 4 is accepted; others are ignored,
            // and the handler has already been removed.
            if (bytRxData[2] + 4 != intLen)
                return;

            // Each accepted reply replaces the previous text rather than appending to it; the time
            // format gives hours down to milliseconds.
            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            if (bytRxData[5] != 0X01)
            {
                // The status appears as two hex digits followed directly by the library's name for
                // it, with no separator.
                m_strResponse += "Response Error:" + bytRxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(bytRxData[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else
            {
                if (bytRxData[5] == 0x01)
                {
                    m_strResponse += "Response OK" + Environment.NewLine;
                    string strData = "";
                    // Reads from byte 6 up to byte 2 plus 2, which stays inside a frame of byte 2
                    // plus 4 bytes; e.g. byte 2 = 4 means an 8-byte frame, and only byte 6 is
                    // read.
                    for (int i = 0; i < bytRxData[2] - 3; i++)
                        strData += (bytRxData[6 + i].ToString("X2"));

                    m_strResponse += "Status:";
                    // Byte 6 is the first data byte after the status; only the value 0x01 is
                    // reported as locked, any other value as not locked.
                    m_strResponse += bytRxData[6] == 0x01 ? "Lock" : "Not Lock";
                }
                m_txtResponse.Text = m_strResponse;
            }
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            // Without an SDK object nothing is sent and the response box is left unchanged.
            if (m_objSDK == null)
                return;
            // Remove then add so repeated sends never stack handlers.
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
            m_strResponse = "";
            m_txtResponse.Text = "";

            // The block number comes from nmBlock, 0 to 1024, cast to uint; the reply comes back
            // later through DataReceive.
            m_objSDK.ISO15693_GetBlockSecurityStatus((uint)nmBlock.Value);
        }

        private void frmISO15693_GetBlockSecurityStatus_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null)
                return;
            // Puts the last formatted reply back into the host's box each time the panel is shown.
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Any parent change detaches the handler; the empty catch absorbs a null m_objSDK.
        /// </summary>
        private void frmISO15693_GetBlockSecurityStatus_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            }
            catch
            {
            }
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            // Modal dialog titled with the toolbar label; it is disposed as soon as it closes.
            frmInformation dlg = new frmInformation();

            dlg.g_strCommandName = labCommand.Text;

            string strContent = "";
            strContent += "Follow the ISO15693 standard command to get block security status.";
            strContent += "The detail reference the ISO15693 standard document.";
            dlg.g_strContent = strContent;


            dlg.ShowDialog();
            dlg.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, the block label and the selector. nmBlock keeps its default Minimum
        /// of 0 with a Maximum of 1024, and Shown and ParentChanged are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmISO15693_GetBlockSecurityStatus));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.label1 = new Label();
            this.nmBlock = new NumericUpDown();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)(this.nmBlock)).BeginInit();
            this.SuspendLayout();

            this.toolStrip1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = Color.LightSteelBlue;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.labCommand,
                this.toolStripSeparator1,
                this.btnSendCommmand,
                this.btnInformation});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(545, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";

            this.labCommand.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labCommand.Name = "labCommand";
            this.labCommand.Size = new Size(259, 36);
            this.labCommand.Text = "ISO15693 → Get Block Security Status";

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 39);

            this.btnSendCommmand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSendCommmand.Image = ((Image)(resources.GetObject("btnSendCommmand.Image")));
            this.btnSendCommmand.ImageTransparentColor = Color.Magenta;
            this.btnSendCommmand.Name = "btnSendCommmand";
            this.btnSendCommmand.Size = new Size(36, 36);
            this.btnSendCommmand.Text = "Send Command";
            this.btnSendCommmand.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSendCommmand.Click += new EventHandler(this.btnSendCommmand_Click);

            this.btnInformation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnInformation.Image = ((Image)(resources.GetObject("btnInformation.Image")));
            this.btnInformation.ImageTransparentColor = Color.Magenta;
            this.btnInformation.Name = "btnInformation";
            this.btnInformation.Size = new Size(36, 36);
            this.btnInformation.Text = "Information";
            this.btnInformation.Click += new EventHandler(this.btnInformation_Click);

            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 54);
            this.label1.Name = "label1";
            this.label1.Size = new Size(91, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Block Number";

            this.nmBlock.Location = new Point(109, 52);
            this.nmBlock.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.nmBlock.Name = "nmBlock";
            this.nmBlock.Size = new Size(80, 22);
            this.nmBlock.TabIndex = 2;
            this.nmBlock.TextAlign = HorizontalAlignment.Right;

            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            this.ClientSize = new Size(544, 310);
            this.Controls.Add(this.nmBlock);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmISO15693_GetBlockSecurityStatus";
            this.Text = "frmISO14443A_GetUID";
            this.Shown += new EventHandler(this.frmISO15693_GetBlockSecurityStatus_Shown);
            this.ParentChanged += new EventHandler(this.frmISO15693_GetBlockSecurityStatus_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)(this.nmBlock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
