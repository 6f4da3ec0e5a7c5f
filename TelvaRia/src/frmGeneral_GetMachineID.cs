/*
 * Borderless child panel that sends a machine-ID request through the shared SDK object and shows
 * the reader's reply in a response box supplied by the host. The host assigns m_objSDK and
 * m_txtResponse before use. Send attaches a one-shot DataReceive handler, clears the old text and
 * issues the request. The handler checks the frame length and the status byte, then writes either
 * an error line or the time, "Response OK" and a three-byte ID. m_strResponse keeps this panel's
 * last text so Shown can restore it into the shared box, and leaving the parent drops the
 * subscription.
 */
namespace TelvaRia
{
    using ObvaRa;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Panel that asks the reader for its machine ID. It takes no parameters and shows the reply in
    /// the shared response box.
    /// </summary>
    public class frmGeneral_GetMachineID : Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private System.Windows.Forms.Label label1;
        private IContainer components = null;
        /// <summary>
        /// Set by the host after construction; while it is null the Send button does nothing.
        /// </summary>
        public cls_MP_SDK m_objSDK;
        /// <summary>
        /// Shared response box owned by the host; Send, the reply handler and Shown all write to
        /// it.
        /// </summary>
        public RichTextBox m_txtResponse;
        /// <summary>
        /// Holds the text this panel last produced; it starts empty, so showing the panel before
        /// any reply clears the shared box.
        /// </summary>
        private string m_strResponse = "";

        public frmGeneral_GetMachineID()
        {
            this.InitializeComponent();
            // Turning off TopLevel after the designer setup lets the host add this form as a child
            // control.
            base.TopLevel = false;
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frmInfo = new frmInformation();
            frmInfo.g_strCommandName = this.labCommand.Text;
            frmInfo.g_strContent = "Getting machine ID" + Environment.NewLine;
            // ShowDialog blocks until the dialog closes, and a form shown modally is not disposed
            // when it closes, hence the explicit Dispose.
            frmInfo.ShowDialog();
            frmInfo.Dispose();
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (this.m_objSDK != null)
            {
                // Unsubscribing before subscribing leaves a single handler, however often the
                // button is clicked.
                this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
                this.m_objSDK.DataReceive += new EventHandler(this.m_objSDK_DataReceive);
                this.m_strResponse = "";
                this.m_txtResponse.Text = "";
                // The reply arrives later through DataReceive, which is why the handler is
                // attached before this call.
                this.m_objSDK.General_GetMachineID();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs when the panel is moved or removed, so replies to other panels are not parsed here.
        /// Errors are ignored, including when the SDK is null.
        /// </summary>
        private void frmGeneral_GetMachineID_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
            }
            catch
            {
            }
        }

        private void frmGeneral_GetMachineID_Shown(object sender, EventArgs e)
        {
            if (this.m_txtResponse != null)
            {
                this.m_txtResponse.Text = this.m_strResponse;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGeneral_GetMachineID));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = Color.LightSteelBlue;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(0x20, 0x20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.labCommand, this.toolStripSeparator1, this.btnSendCommmand, this.btnInformation });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(0x221, 0x27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.labCommand.Font = new System.Drawing.Font("Consolas", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labCommand.Name = "labCommand";
            this.labCommand.Size = new Size(0xaf, 0x24);
            this.labCommand.Text = "General → Get Machine ID";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 0x27);
            this.btnSendCommmand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSendCommmand.Image = (Image)resources.GetObject("btnSendCommmand.Image");
            this.btnSendCommmand.ImageTransparentColor = Color.Magenta;
            this.btnSendCommmand.Name = "btnSendCommmand";
            this.btnSendCommmand.Size = new Size(0x24, 0x24);
            this.btnSendCommmand.Text = "Send Command";
            this.btnSendCommmand.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSendCommmand.Click += new EventHandler(this.btnSendCommmand_Click);
            this.btnInformation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnInformation.Image = (Image)resources.GetObject("btnInformation.Image");
            this.btnInformation.ImageTransparentColor = Color.Magenta;
            this.btnInformation.Name = "btnInformation";
            this.btnInformation.Size = new Size(0x24, 0x24);
            this.btnInformation.Text = "Information";
            this.btnInformation.Click += new EventHandler(this.btnInformation_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x5b, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "No Parameter";
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            base.ClientSize = new Size(544, 0x136);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Consolas", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmGeneral_GetMachineID";
            this.Text = "frmISO14443A_GetUID";
            base.Shown += new EventHandler(this.frmGeneral_GetMachineID_Shown);
            base.ParentChanged += new EventHandler(this.frmGeneral_GetMachineID_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Handles only the first reply, then detaches. The frame must pass the length check: byte
        /// 2 plus 4 equals the length.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // Detaching before the checks means a frame that fails validation still ends the wait;
            // another Send is needed to listen again.
            this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
            byte[] rxData = this.m_objSDK.RxData;
            if ((rxData != null) && ((rxData[2] + 4) == this.m_objSDK.RxData.Length))
            {
                this.m_strResponse = "";
                this.m_strResponse = this.m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
                if (rxData[5] != 1)
                {
                    // For status 0x05 the text becomes "Response Error:05" followed directly by
                    // the SDK's error name, and the time line built above is dropped.
                    this.m_strResponse = "Response Error:" + rxData[5].ToString("X2");
                    this.m_strResponse = this.m_strResponse + this.m_objSDK.GetReaderErrorName(rxData[5]);
                    this.m_txtResponse.Text = this.m_strResponse;
                }
                else
                {
                    if (rxData[5] == 1)
                    {
                        this.m_strResponse = this.m_strResponse + "Response OK" + Environment.NewLine;
                        // The ID is bytes 6 to 8 joined as hex. For example, 0x01 0x2A 0xFF shows
                        // as "012AFF". This reads past the header, so it needs byte 2 to be at
                        // least 5 for the frame to reach byte 8.
                        this.m_strResponse = this.m_strResponse + "Machine ID:" + rxData[6].ToString("X2") + rxData[7].ToString("X2") + rxData[8].ToString("X2") + Environment.NewLine;
                    }
                    // The box is written only for a frame that passed the length check; otherwise
                    // it stays empty from the Send click.
                    this.m_txtResponse.Text = this.m_strResponse;
                }
            }
        }

        /// <summary>
        /// Read-only access for the host to the last text this panel produced.
        /// </summary>
        public string strResponse
        {
            get
            {
                return this.m_strResponse;
            }
        }
    }
}
