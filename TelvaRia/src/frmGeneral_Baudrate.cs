/*
 * Hosts a borderless, non-top-level panel where the user picks a serial rate and sends it to the
 * reader through the SDK object the host assigns to m_objSDK. The result appears in the
 * host-assigned m_txtResponse. A send click subscribes m_objSDK_DataReceive to the SDK's
 * DataReceive event, clears the old text and passes the chosen rate as an int. The reply handler
 * then unsubscribes itself, checks the packet length and status byte, and writes a timestamped OK
 * or error text. m_strResponse keeps that last result so the Shown handler can restore it, and
 * ParentChanged drops any pending subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    /// <summary>
    /// Command panel that sets the reader's serial speed to one of three fixed rates.
    /// </summary>
    public class frmGeneral_Baudrate : Form
    {

        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private ComboBox cboBaudrate;
        private ToolStripButton btnAdd;
        private IContainer components = null;

        /// <summary>
        /// Last formatted reply. It is cleared on each send, rebuilt by the reply handler, and
        /// pushed back into m_txtResponse when the panel is shown.
        /// </summary>
        private string m_strResponse = "";

        /// <summary>
        /// Must be set by the host before a send; while it is null the send click does nothing.
        /// </summary>
        public cls_MP_SDK m_objSDK;
        /// <summary>
        /// The send and reply handlers write this box without a null check, so it must be set
        /// whenever m_objSDK is.
        /// </summary>
        public RichTextBox m_txtResponse;

        /// <summary>
        /// Only the hidden Add button uses this, and it must be set before that button's handler
        /// runs.
        /// </summary>
        public frmConfigCommand m_frmConfigCommand;

        // Methods
        public frmGeneral_Baudrate()
        {
            this.InitializeComponent();
            // Not top-level, so the host can add it as a child control.
            base.TopLevel = false;
   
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
        /// Builds the layout: a toolbar with the title label, send, information and a hidden Add
        /// button, plus a drop-down list of three rates. It also wires the Load, Shown and
        /// ParentChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGeneral_Baudrate));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.btnAdd = new ToolStripButton();
            this.cboBaudrate = new ComboBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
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
                this.btnInformation,
                this.btnAdd});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(545, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // labCommand
            // 
            this.labCommand.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labCommand.Name = "labCommand";
            this.labCommand.Size = new Size(133, 36);
            this.labCommand.Text = "General → Baudrate";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 39);
            // 
            // btnSendCommmand
            // 
            this.btnSendCommmand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSendCommmand.Image = ((Image)(resources.GetObject("btnSendCommmand.Image")));
            this.btnSendCommmand.ImageTransparentColor = Color.Magenta;
            this.btnSendCommmand.Name = "btnSendCommmand";
            this.btnSendCommmand.Size = new Size(36, 36);
            this.btnSendCommmand.Text = "Send Command";
            this.btnSendCommmand.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSendCommmand.Click += new EventHandler(this.btnSendCommmand_Click);
            // 
            // btnInformation
            // 
            this.btnInformation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnInformation.Image = ((Image)(resources.GetObject("btnInformation.Image")));
            this.btnInformation.ImageTransparentColor = Color.Magenta;
            this.btnInformation.Name = "btnInformation";
            this.btnInformation.Size = new Size(36, 36);
            this.btnInformation.Text = "Information";
            this.btnInformation.Click += new EventHandler(this.btnInformation_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = ((Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(36, 36);
            this.btnAdd.Text = "Add";
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBaudrate.FormattingEnabled = true;
            this.cboBaudrate.Items.AddRange(new object[] {
                "9600",
                "19200",
                "115200"});
            this.cboBaudrate.Location = new Point(12, 51);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new Size(121, 22);
            this.cboBaudrate.TabIndex = 1;
            // 
            // frmGeneral_Baudrate
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            this.ClientSize = new Size(544, 310);
            this.Controls.Add(this.cboBaudrate);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmGeneral_Baudrate";
            this.Text = "frmISO14443A_GetUID";
            this.Load += new EventHandler(this.frmGeneral_Baudrate_Load);
            this.Shown += new EventHandler(this.frmGeneral_Baudrate_Shown);
            this.ParentChanged += new EventHandler(this.frmGeneral_Baudrate_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            // Without an SDK the click is ignored, and the response box keeps its old text.
            if (this.m_objSDK != null)
            {
                // Removing first keeps exactly one subscription, so repeated clicks never run the
                // handler twice per reply.
                this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
                this.m_objSDK.DataReceive += new EventHandler(this.m_objSDK_DataReceive);
                this.m_strResponse = "";
                this.m_txtResponse.Text = "";

                // The list offers only numeric rates, so the parse always gets a number such as
                // 19200.
                this.m_objSDK.General_Baudrate(int.Parse(this.cboBaudrate.Text));
                
            }
        }

        /// <summary>
        /// Writes the stored result back into the response box, so returning to this panel shows
        /// its own last reply rather than whatever the box currently holds.
        /// </summary>
        private void frmGeneral_Baudrate_Shown(object sender, EventArgs e)
        {
            if (this.m_txtResponse != null)
            {
                this.m_txtResponse.Text = this.m_strResponse;
            }
        }

        /// <summary>
        /// Leaving or changing the host drops the subscription; the catch absorbs the null SDK case
        /// when none was ever assigned.
        /// </summary>
        private void frmGeneral_Baudrate_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                this.m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            }
            catch
            {
            }
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frmInfo = new frmInformation();
            frmInfo.g_strCommandName = this.labCommand.Text;
            frmInfo.g_strContent = 
                ("Setting the baudrate.");
            frmInfo.ShowDialog();
            // ShowDialog does not dispose the form when it closes, so it is disposed here
            // explicitly.
            frmInfo.Dispose();
        }

        /// <summary>
        /// Read-only view of the last formatted reply, e.g. the timestamp line followed by Response
        /// OK.
        /// </summary>
        public string strResponse
        {
            get
            {
                return this.m_strResponse;
            }
        }

        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // The handler unsubscribes itself, so each send gets one reply only.
            this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
            byte[] bRx = this.m_objSDK.RxData;

            if (bRx != null)
            {
                int iPacketSize = this.m_objSDK.RxData.Length; //Total packet size
                // A reply is accepted only when its total size is byte 2 plus 4.
                if (((bRx[2] + 4) == iPacketSize)) //Packet length
                {
                    this.m_strResponse = "";
                    // The time of day is formatted to milliseconds, e.g. Response
                    // Time:14:05:09.123.
                    this.m_strResponse = this.m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
                    // Byte 5 is the reader status, and 0x01 means OK. Any other value is shown as
                    // two hex digits followed by the SDK's name for it.
                    if (bRx[5] != 0x01)
                    {
                        // This assignment replaces the text, so the error output carries no
                        // response time line.
                        m_strResponse = "Response Error:" + bRx[5].ToString("X2");
                        this.m_strResponse += this.m_objSDK.GetReaderErrorName(bRx[5]);
                        this.m_txtResponse.Text = this.m_strResponse;
                    }
                    else
                    {
                        // Always true in this branch, since the outer test already excluded every
                        // other value.
                        if (bRx[5] == 0x01)
                        {
                                this.m_strResponse = this.m_strResponse + "Response OK" + Environment.NewLine;
                            
                        }
                        this.m_txtResponse.Text = this.m_strResponse;
                    }
                }
            }
        }

 
        private void frmGeneral_Baudrate_Load(object sender, EventArgs e)
        {
            // 19200 is selected on load, so the send handler always has a rate to parse.
            this.cboBaudrate.SelectedIndex = 1;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Sets bStopOutput on the SDK, then hands the SDK's Package to the config form under
            // the given name.
            this.m_objSDK.bStopOutput = true;

            this.m_frmConfigCommand.AddCommand("General → LED", this.m_objSDK.Package);
        }
    }
}
