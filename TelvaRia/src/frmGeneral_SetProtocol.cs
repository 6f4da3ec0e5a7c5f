/*
 * Borderless child panel that lets the user pick a card protocol and either send
 * General_SelectProtocol for it or queue that command in a config list. The Send path attaches a
 * one-shot DataReceive handler, clears the old reply and calls the SDK; the handler then validates
 * the frame and writes the time and status into the shared response box. The Add path calls the
 * same SDK method with bStopOutput raised and passes the resulting Package to
 * m_frmConfigCommand.AddCommand. The host assigns m_objSDK, m_txtResponse and, for Add,
 * m_frmConfigCommand. Shown restores this panel's last reply, and leaving the parent drops the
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
    /// Panel form hosted inside another window: it has no border and is not top level. It sends the
    /// protocol selection and shows the reader's reply in the shared response box.
    /// </summary>
    public class frmGeneral_SetProtocol : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Config list that Add appends to; the host must assign it before Add is clicked.
        /// </summary>
        public frmConfigCommand m_frmConfigCommand;
        /// <summary>
        /// SDK object set by the host; Send is skipped while it is null, while Add uses it
        /// directly.
        /// </summary>
        public cls_MP_SDK m_objSDK;
        public RichTextBox m_txtResponse;
        /// <summary>
        /// Last text this panel produced, restored by Shown and exposed through strResponse.
        /// </summary>
        private string m_strResponse = "";
        private RadioButton rbFelica;
        private RadioButton rbISO14443A;
        private RadioButton rbISO14443B;
        private RadioButton rbISO15693;
        /// <summary>
        /// The two PicoTag buttons are hidden in InitializeComponent, so only four protocols can be
        /// picked on screen, though both send paths still check them.
        /// </summary>
        private RadioButton rbPicoTagISO14443B;
        private RadioButton rbPicoTagISO15693;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private ToolStripButton btnAdd;

        public frmGeneral_SetProtocol()
        {
            this.InitializeComponent();
            // Must come after InitializeComponent so the form can be added as a child control of
            // its host.
            base.TopLevel = false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // With bStopOutput set, the SDK builds the packet but it is not sent, so Package below
            // holds only the command for the list.
            this.m_objSDK.bStopOutput = true;
            if (this.rbISO14443A.Checked)
            {
                // Each select call builds a packet and leaves it in Package, so the branch that
                // runs decides what gets queued.
                this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.ISO14443A);
            }
            if (this.rbISO14443B.Checked)
            {
                this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.ISO14443B);
            }
            if (this.rbISO15693.Checked)
            {
                this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.ISO15693);
            }
            if (this.rbPicoTagISO14443B.Checked)
            {
                this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.PicoTag_ISO14443B);
            }
            if (this.rbPicoTagISO15693.Checked)
            {
                this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.PicoTag_ISO15693);
            }
            if (this.rbFelica.Checked)
            {
                this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.Felica);
            }
            // Cleared before AddCommand so later sends from any panel reach the reader again.
            this.m_objSDK.bStopOutput = false;
            // Package is read after the select call, so it holds the packet for the checked
            // protocol. If no button is checked, the last packet built stays in Package and is
            // added.
            this.m_frmConfigCommand.AddCommand("General → Set Protocol", this.m_objSDK.Package);
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frmInfo = new frmInformation();
            frmInfo.g_strCommandName = this.labCommand.Text;
            // The two strings are joined with no space or newline between them.
            frmInfo.g_strContent = "Config the protocol communication." + "Select the appropriate type of communication cards";
            frmInfo.ShowDialog();
            frmInfo.Dispose();
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (this.m_objSDK != null)
            {
                // Removing first keeps exactly one subscription, so repeated clicks do not run the
                // handler twice for one reply.
                this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
                this.m_objSDK.DataReceive += new EventHandler(this.m_objSDK_DataReceive);
                // Clearing both makes a failed or unanswered command show an empty response rather
                // than the previous result.
                this.m_strResponse = "";
                this.m_txtResponse.Text = "";
                // These are radio buttons, so at most one check is true and only one packet is
                // sent.
                if (this.rbISO14443A.Checked)
                {
                    // Same protocol mapping as in Add; a new protocol has to be added to both
                    // lists to behave the same when sent and when queued.
                    this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.ISO14443A);
                }
                if (this.rbISO14443B.Checked)
                {
                    this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.ISO14443B);
                }
                if (this.rbISO15693.Checked)
                {
                    this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.ISO15693);
                }
                if (this.rbPicoTagISO14443B.Checked)
                {
                    this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.PicoTag_ISO14443B);
                }
                if (this.rbPicoTagISO15693.Checked)
                {
                    this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.PicoTag_ISO15693);
                }
                if (this.rbFelica.Checked)
                {
                    this.m_objSDK.General_SelectProtocol(cls_MP_SDK.CommunicationProtocol.Felica);
                }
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
        /// Leaving the parent stops this panel from reacting to replies meant for another panel.
        /// The catch covers a null SDK when no command was ever sent.
        /// </summary>
        private void frmGeneral_SetProtocol_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The response box is shared, so when the panel is shown again it restores this panel's
        /// last reply.
        /// </summary>
        private void frmGeneral_SetProtocol_Shown(object sender, EventArgs e)
        {
            if (this.m_txtResponse != null)
            {
                this.m_txtResponse.Text = this.m_strResponse;
            }
        }

        /// <summary>
        /// ISO14443A starts checked, so a visible button is selected before the user picks one; the
        /// PicoTag buttons are set invisible, and Felica sits between ISO15693 and them on screen.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGeneral_SetProtocol));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.btnAdd = new ToolStripButton();
            this.rbISO14443A = new RadioButton();
            this.rbISO14443B = new RadioButton();
            this.rbISO15693 = new RadioButton();
            this.rbPicoTagISO14443B = new RadioButton();
            this.rbPicoTagISO15693 = new RadioButton();
            this.rbFelica = new RadioButton();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = Color.LightSteelBlue;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(0x20, 0x20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.labCommand, this.toolStripSeparator1, this.btnSendCommmand, this.btnInformation, this.btnAdd });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(0x221, 0x27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.labCommand.Font = new System.Drawing.Font("Consolas", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labCommand.Name = "labCommand";
            this.labCommand.Size = new Size(0xa1, 0x24);
            this.labCommand.Text = "General → Set Protocol";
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
            this.btnAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = (Image)resources.GetObject("btnAdd.Image");
            this.btnAdd.ImageTransparentColor = Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(0x24, 0x24);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.rbISO14443A.AutoSize = true;
            this.rbISO14443A.Checked = true;
            this.rbISO14443A.Location = new Point(12, 0x33);
            this.rbISO14443A.Name = "rbISO14443A";
            this.rbISO14443A.Size = new Size(0x58, 0x12);
            this.rbISO14443A.TabIndex = 1;
            this.rbISO14443A.TabStop = true;
            this.rbISO14443A.Text = "ISO14443A";
            this.rbISO14443A.UseVisualStyleBackColor = true;
            this.rbISO14443B.AutoSize = true;
            this.rbISO14443B.Location = new Point(12, 0x4b);
            this.rbISO14443B.Name = "rbISO14443B";
            this.rbISO14443B.Size = new Size(0x58, 0x12);
            this.rbISO14443B.TabIndex = 2;
            this.rbISO14443B.Text = "ISO14443B";
            this.rbISO14443B.UseVisualStyleBackColor = true;
            this.rbISO15693.AutoSize = true;
            this.rbISO15693.Location = new Point(12, 0x63);
            this.rbISO15693.Name = "rbISO15693";
            this.rbISO15693.Size = new Size(0x51, 0x12);
            this.rbISO15693.TabIndex = 3;
            this.rbISO15693.Text = "ISO15693";
            this.rbISO15693.UseVisualStyleBackColor = true;
            this.rbPicoTagISO14443B.AutoSize = true;
            this.rbPicoTagISO14443B.Location = new Point(12, 0x92);
            this.rbPicoTagISO14443B.Name = "rbPicoTagISO14443B";
            this.rbPicoTagISO14443B.Size = new Size(0xc1, 0x12);
            this.rbPicoTagISO14443B.TabIndex = 4;
            this.rbPicoTagISO14443B.Text = "PicoTag(Using ISO14443B)";
            this.rbPicoTagISO14443B.UseVisualStyleBackColor = true;
            this.rbPicoTagISO14443B.Visible = false;
            this.rbPicoTagISO15693.AutoSize = true;
            this.rbPicoTagISO15693.Location = new Point(12, 170);
            this.rbPicoTagISO15693.Name = "rbPicoTagISO15693";
            this.rbPicoTagISO15693.Size = new Size(0xba, 0x12);
            this.rbPicoTagISO15693.TabIndex = 5;
            this.rbPicoTagISO15693.Text = "PicoTag(Using ISO15693)";
            this.rbPicoTagISO15693.UseVisualStyleBackColor = true;
            this.rbPicoTagISO15693.Visible = false;
            this.rbFelica.AutoSize = true;
            this.rbFelica.Location = new Point(12, 0x7b);
            this.rbFelica.Name = "rbFelica";
            this.rbFelica.Size = new Size(0x43, 0x12);
            this.rbFelica.TabIndex = 6;
            this.rbFelica.Text = "Felica";
            this.rbFelica.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            base.ClientSize = new Size(544, 0x136);
            base.Controls.Add(this.rbFelica);
            base.Controls.Add(this.rbPicoTagISO15693);
            base.Controls.Add(this.rbPicoTagISO14443B);
            base.Controls.Add(this.rbISO15693);
            base.Controls.Add(this.rbISO14443B);
            base.Controls.Add(this.rbISO14443A);
            base.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Consolas", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmGeneral_SetProtocol";
            this.Text = "frmISO14443A_GetUID";
            base.Shown += new EventHandler(this.frmGeneral_SetProtocol_Shown);
            base.ParentChanged += new EventHandler(this.frmGeneral_SetProtocol_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// One-shot handler: it unsubscribes at once, so only the first reply after a send is
        /// shown.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // Removing the handler first means even a reply that fails the length check ends
            // listening until the next Send.
            this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
            byte[] rxData = this.m_objSDK.RxData;
            // A frame is accepted only if byte 2 plus 4 equals its length. For example, a frame
            // with byte 2 = 3 must be 7 bytes long. Byte 5 is the status, and 1 means success.
            if ((rxData != null) && ((rxData[2] + 4) == this.m_objSDK.RxData.Length))
            {
                this.m_strResponse = "";
                // The time is the local clock when the reply is handled, formatted like
                // 14:05:09.123.
                this.m_strResponse = this.m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
                if (rxData[5] != 1)
                {
                    // This assignment replaces the text, so the response time added above is not
                    // shown for errors.
                    this.m_strResponse = "Response Error:" + rxData[5].ToString("X2");
                    // The SDK's error name follows the two-digit hex status with no separator; for
                    // status 0x1A the text starts "Response Error:1A".
                    this.m_strResponse = this.m_strResponse + this.m_objSDK.GetReaderErrorName(rxData[5]);
                    this.m_txtResponse.Text = this.m_strResponse;
                }
                else
                {
                    if (rxData[5] == 1)
                    {
                        this.m_strResponse = this.m_strResponse + "Response OK" + Environment.NewLine;
                    }
                    // On success the box shows only the time line and "Response OK"; no other
                    // bytes of the frame are displayed.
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
