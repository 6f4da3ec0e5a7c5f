/*
 * Hosts a borderless, non-top-level panel that sends a PIN, as PIN1 or PIN2, to an ISO14443B card
 * through the host-assigned m_objSDK. The result appears in the host-assigned m_txtResponse. The
 * send click clears the old result, subscribes m_objSDK_DataReceive for a single reply and picks
 * the SDK call from the combo box index. The reply handler checks the packet length and the reader
 * status byte, then writes a timestamped OK or error text into m_strResponse, which Shown restores
 * into the box; ParentChanged stops listening.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    /// <summary>
    /// Command panel hosted inside another form; sends a PIN authentication to a driver-license
    /// card and shows the reader's reply.
    /// </summary>
    public class frmJDL_Auth : Form
    {

        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private Label label1;
        /// <summary>
        /// MaxLength only limits typing to four characters. The send passes whatever text the box
        /// holds, so a shorter or empty PIN is sent as fewer bytes.
        /// </summary>
        private TextBox txtPinCode;
        private Label label2;
        private ComboBox cboType;
        private IContainer components = null;

        /// <summary>
        /// Last formatted reply. It is emptied on every send and restored into the shared box when
        /// the panel is shown.
        /// </summary>
        private string m_strResponse = "";

        /// <summary>
        /// Must be set by the host; while it is null the send click does nothing.
        /// </summary>
        public cls_MP_SDK m_objSDK;
        /// <summary>
        /// Written without a null check by the send and reply handlers, so it must be set alongside
        /// m_objSDK.
        /// </summary>
        public RichTextBox m_txtResponse;

        // Methods
        public frmJDL_Auth()
        {
            this.InitializeComponent();
            // Not top-level, so the host can add it as a child control.
            base.TopLevel = false;
            // PIN1 is selected by default; the send handler assumes SelectedIndex is 0 or 1.
            this.cboType.SelectedIndex = 0;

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
        /// Builds the layout: a toolbar with send and information buttons, a two-item PIN type
        /// list, and a PIN box prefilled with 0128.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmJDL_Auth));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.label1 = new Label();
            this.txtPinCode = new TextBox();
            this.label2 = new Label();
            this.cboType = new ComboBox();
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
                this.btnInformation});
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
            this.labCommand.Size = new Size(336, 36);
            this.labCommand.Text = "ISO14443B → Japan Driver License → Authenticate";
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 86);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Password";
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new Point(88, 83);
            this.txtPinCode.MaxLength = 4;
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new Size(72, 22);
            this.txtPinCode.TabIndex = 3;
            this.txtPinCode.Text = "0128";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 55);
            this.label2.Name = "label2";
            this.label2.Size = new Size(63, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "PIN Type";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
                "PIN1",
                "PIN2"});
            this.cboType.Location = new Point(88, 52);
            this.cboType.Name = "cboType";
            this.cboType.Size = new Size(121, 22);
            this.cboType.TabIndex = 5;
            // 
            // frmJDL_Auth
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            this.ClientSize = new Size(544, 310);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPinCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmJDL_Auth";
            this.Text = "frmISO14443A_GetUID";
            this.Shown += new EventHandler(this.frmJDL_Auth_Shown);
            this.ParentChanged += new EventHandler(this.frmJDL_Auth_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (this.m_objSDK != null)
            {
                // Removing first keeps exactly one subscription, so repeated clicks never run the
                // handler twice per reply.
                this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
                this.m_objSDK.DataReceive += new EventHandler(this.m_objSDK_DataReceive);
                this.m_strResponse = "";
                this.m_txtResponse.Text = "";

                // Index 0 (PIN1) goes through ISO14443B_JDL_Auth. Any other index, which in this
                // two-item list means PIN2, goes through ISO14443B_JDL_Auth2. Both receive the
                // same ASCII bytes.
                if (this.cboType.SelectedIndex == 0)
                {
                    // The PIN goes to the reader as ASCII text, so "0128" is sent as four bytes,
                    // one per character.
                    this.m_objSDK.ISO14443B_JDL_Auth(Encoding.ASCII.GetBytes(this.txtPinCode.Text));
                }
                else
                {
                    this.m_objSDK.ISO14443B_JDL_Auth2(Encoding.ASCII.GetBytes(this.txtPinCode.Text));
                }
                
            }
        }

        /// <summary>
        /// Restores this panel's last result into the response box whenever the panel is shown
        /// again.
        /// </summary>
        private void frmJDL_Auth_Shown(object sender, EventArgs e)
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
        private void frmJDL_Auth_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                this.m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows an information dialog with this command's toolbar title and empty content, then
        /// disposes it after it closes.
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frmInfo = new frmInformation();
            frmInfo.g_strCommandName = this.labCommand.Text;
            frmInfo.g_strContent = "";
            frmInfo.ShowDialog();
            frmInfo.Dispose();
        }

        /// <summary>
        /// Reads the PIN box as two hex byte pairs, so 0128 gives 01 28. A short or non-hex text
        /// makes the loop stop at the failing pair; the empty catch leaves that byte and any later
        /// one zero, and the array is returned either way.
        /// </summary>
        private byte[] GetSystemCode()
        {
            byte[] bTmp = new byte[2];
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    bTmp[i] = Convert.ToByte(this.txtPinCode.Text.Substring(i * 2, 2), 0x10);
                }
            }
            catch
            {
            }
            return bTmp;
        }


        /// <summary>
        /// Read-only view of the last formatted reply.
        /// </summary>
        public string strResponse
        {
            get
            {
                return this.m_strResponse;
            }
        }

        /// <summary>
        /// The handler unsubscribes itself, so each send gets one reply only.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            this.m_objSDK.DataReceive -= new EventHandler(this.m_objSDK_DataReceive);
            byte[] bRx = this.m_objSDK.RxData;

            if (bRx != null)
            {
                int iPacketSize = this.m_objSDK.RxData.Length; //Total packet size
                // A reply is accepted only when its total size is byte 2 plus 4; a length byte of
                // 3 means a 7-byte packet.
                if (((bRx[2] + 4) == iPacketSize)) //Packet length
                {
                    this.m_strResponse = "";
                    // The time of day is formatted to milliseconds, e.g. Response
                    // Time:09:41:07.250.
                    this.m_strResponse = this.m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
                    // Byte 5 is the reader status; anything other than 0x01 is reported with the
                    // reader's error name.
                    if (bRx[5] != 0x01)
                    {
                        this.m_strResponse = this.m_strResponse + "Response Error:" + bRx[5].ToString("X2");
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
                            string strData = "";
                            // Data bytes start at index 6 and number bytes2 minus 3; this string
                            // is built but not shown.
                            for (int i = 0; i < (bRx[2] - 3); i++)
                                strData = strData + bRx[6 + i].ToString("X2");
                        }
                        // Only the timestamp and the OK line reach the box.
                        this.m_txtResponse.Text = this.m_strResponse;
                    }
                }
            }
        }

    }
}
