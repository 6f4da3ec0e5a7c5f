/*
 * Hosts a borderless, non-top-level panel where the user enters a ten-digit rental code, or fills
 * it from a calculation dialog, and sends it to the card as an ISO14443A APDU through the
 * host-assigned m_objSDK. The send click checks the length, GetData turns the digits into an
 * 11-byte payload, and the SDK call is made with m_objSDK_DataReceive subscribed for one reply.
 * That handler checks the packet length, then the reader status byte, then the card's status word.
 * It writes a timestamped result into m_txtResponse and m_strResponse, which Shown restores and
 * ParentChanged stops listening for.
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
    /// Command panel that writes a ten-digit rental code to a card through an ISO14443A APDU.
    /// </summary>
    public class frmISO14443A_CYTEREN_SetRentalCode : Form
    {

        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private Label label1;
        private NumericUpDown nmBlock;
        private TextBox txtData;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Opens the calculation dialog, whose result replaces the code in the text box.
        /// </summary>
        private ToolStripButton btnAC;
        private IContainer components = null;

        /// <summary>
        /// Last formatted reply. It is emptied on every send, even one the length check rejects,
        /// and restored into the shared box when the panel is shown.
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
        public frmISO14443A_CYTEREN_SetRentalCode()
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
        /// Builds the layout: a toolbar with send, information and calculation buttons, and a
        /// ten-character code box prefilled with 1234567890. A hidden block selector and its label
        /// are also created here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmISO14443A_CYTEREN_SetRentalCode));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.label1 = new Label();
            this.nmBlock = new NumericUpDown();
            this.txtData = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.btnAC = new ToolStripButton();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)(this.nmBlock)).BeginInit();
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
                this.btnAC});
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
            this.labCommand.Size = new Size(266, 36);
            this.labCommand.Text = "ISO14443A → CYTEREN → Set Rental Code";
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
            this.label1.Location = new Point(12, 192);
            this.label1.Name = "label1";
            this.label1.Size = new Size(91, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Block Number";
            this.label1.Visible = false;
            // 
            // nmBlock
            // 
            this.nmBlock.Location = new Point(109, 190);
            this.nmBlock.Maximum = new decimal(new int[] {
                1024,
                0,
                0,
                0});
            this.nmBlock.Name = "nmBlock";
            this.nmBlock.Size = new Size(80, 22);
            this.nmBlock.TabIndex = 2;
            this.nmBlock.TextAlign = HorizontalAlignment.Right;
            this.nmBlock.Visible = false;
            // 
            // txtData
            // 
            this.txtData.Location = new Point(109, 51);
            this.txtData.MaxLength = 10;
            this.txtData.Name = "txtData";
            this.txtData.Size = new Size(97, 22);
            this.txtData.TabIndex = 4;
            this.txtData.Text = "1234567890";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "Rental Code";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(212, 54);
            this.label3.Name = "label3";
            this.label3.Size = new Size(126, 14);
            this.label3.TabIndex = 5;
            this.label3.Text = "(10 Digit Number)";
            // 
            // btnAC
            // 
            this.btnAC.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAC.Image = ((Image)(resources.GetObject("btnAC.Image")));
            this.btnAC.ImageTransparentColor = Color.Magenta;
            this.btnAC.Name = "btnAC";
            this.btnAC.Size = new Size(36, 36);
            this.btnAC.Text = "Access Conditoin";
            this.btnAC.Click += new EventHandler(this.btnAC_Click);
            // 
            // frmISO14443A_CYTEREN_SetRentalCode
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            this.ClientSize = new Size(544, 310);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nmBlock);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmISO14443A_CYTEREN_SetRentalCode";
            this.Text = "frmISO14443A_GetUID";
            this.Shown += new EventHandler(this.frmISO14443A_CYTEREN_SetRentalCode_Shown);
            this.ParentChanged += new EventHandler(this.frmISO14443A_CYTEREN_SetRentalCode_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)(this.nmBlock)).EndInit();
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
                // Exactly ten digits are required; a shorter or longer code, or one that is not all
                // digits, sends nothing and leaves the response blank.
                if (this.txtData.Text.Length != 10)
                    return;
                byte[] byData = GetData();
                if (byData == null)
                    return;

                this.m_objSDK.ISO14443A_APDU(byData);
                
            }
        }

        /// <summary>
        /// Restores this panel's last result into the response box whenever the panel is shown
        /// again.
        /// </summary>
        private void frmISO14443A_CYTEREN_SetRentalCode_Shown(object sender, EventArgs e)
        {
            if (this.m_txtResponse != null)
            {
                this.m_txtResponse.Text = this.m_strResponse;
            }
        }

        /// <summary>
        /// Drops the reply subscription whenever the panel's parent changes. If m_objSDK is null,
        /// the unsubscription throws and the empty catch absorbs it.
        /// </summary>
        private void frmISO14443A_CYTEREN_SetRentalCode_ParentChanged(object sender, EventArgs e)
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
        /// disposes it once the dialog closes.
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
        /// Builds an 11-byte payload: 0x04 followed by the ten digits as ASCII, so "1234567890"
        /// becomes 04 31 32 ... 39 30. A character that is not a digit gives null.
        /// </summary>
        public byte[] GetData()
        {
            // One prefix byte plus ten code bytes.
            byte[] bRt = new byte[11];
            bRt[0] = 0x04;

            try
            {
              
                // Reads exactly the first ten characters. The caller has already ensured there are
                // ten; otherwise Substring would throw and the catch would return null.
                for (int i = 0; i < 10; i++)
                {

                    // Each character is parsed as a digit and shifted back to its ASCII code by
                    // adding 0x30.
                    bRt[i+1] = (byte)int.Parse(this.txtData.Text.Substring(i, 1));
                    bRt[i +1]+= 0x30;
                }

            }
            catch
            {
                // A letter, space or sign makes int.Parse throw. Any such failure discards the
                // whole payload rather than returning a partly filled one.
                return null;
            }
            return bRt;
        }

        public string strResponse
        {
            get
            {
                return this.m_strResponse;
            }
        }

        /// <summary>
        /// Same flow as the other panels' reply handlers, with an extra check of the card's status
        /// word when the reader reports OK.
        /// </summary>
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
                    this.m_strResponse = this.m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
                    // Byte 5 is the reader status. Any value other than 0x01 is reported as two
                    // hex digits followed by the SDK's name for it, appended after the timestamp
                    // line.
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
                            // With reader status OK, bytes 6 and 7 are the card status word; only
                            // 90 00 counts as success.
                            if ((bRx[6] != 0x90) || (bRx[7] != 0x00))
                            {
                                this.m_strResponse = this.m_strResponse + "Response Error" + Environment.NewLine;
                                // The status word prints as four hex digits, e.g. bytes 6A 82 give
                                // Code:6A82.
                                this.m_strResponse = this.m_strResponse + "Code:" + bRx[6].ToString("X2") + bRx[7].ToString("X2");
                            }
                            else
                            {
                                this.m_strResponse = this.m_strResponse + "Response OK" + Environment.NewLine;
                            }
                       
                        }
                        // The box is updated in both the OK case and the card-error case.
                        this.m_txtResponse.Text = this.m_strResponse;
                    }
                }
            }
        }

        private void btnAC_Click(object sender, EventArgs e)
        {
            frmISO14443A_CYTEREN_CalRentalCode frm = new frmISO14443A_CYTEREN_CalRentalCode();
            // The dialog is modal, so the code is read back only after it closes; whatever
            // g_strRentalCode holds then, even an empty value, overwrites the text box.
            frm.ShowDialog(this);

            this.txtData.Text = frm.g_strRentalCode;
            // ShowDialog does not dispose the dialog, so it is disposed once its code has been
            // read.
            frm.Dispose();
        }


    }
}
