/*
 * Runs a four-step card read on an ISO14443A reader through a shared SDK object and shows the
 * result in a text box that the host supplies. The send button subscribes the GetUID step and
 * issues GetUID. Each After_ handler then unsubscribes itself, checks the reply with
 * Special_Result, and subscribes the next step before sending the next command, so the reader's
 * single DataReceive event walks GetUID, RATS, a select APDU and a read APDU in order. LockMessage
 * is set at the start and cleared whenever the chain stops, whether on an error or after the read.
 * The host must set m_objSDK and m_txtResponse, and the last text is kept in m_strResponse so it
 * can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmISO14443A_Special_Thailand711 : Form
    {
        #region Parameter

        /// <summary>
        /// The host sets this. Every command and event subscription goes through it, and the send
        /// button does nothing while it is null.
        /// </summary>
        public cls_MP_SDK m_objSDK = null;
        /// <summary>
        /// The host owns this text box and every result is written to it; this form never creates
        /// it.
        /// </summary>
        public RichTextBox m_txtResponse = null;
        public string strResponse
        {
            get { return m_strResponse; }
        }
        private string m_strResponse = "";

        #endregion

        #region Event

        /// <summary>
        /// This is a single-shot handler that removes itself first. It accepts a frame only if byte
        /// 2 plus 4 equals the frame's length, so byte 2 = 7 needs 11 bytes. A status byte 5 other
        /// than 0x01 is reported with the reader's error name, and otherwise the UID is printed.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            byte[] pRxBytes = m_objSDK.RxData;
            if (pRxBytes == null)
                return;

            int iLen = m_objSDK.RxData.Length;
            if (pRxBytes[2] + 4 != iLen)
                return;

            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            if (pRxBytes[5] != 0x01)
            {
                m_strResponse += "Response Error:" + pRxBytes[5].ToString("X2");

                //Error Description Found.
                m_strResponse += m_objSDK.GetReaderErrorName(pRxBytes[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else
            {
                if (pRxBytes[5] == 0x01)
                {
                    m_strResponse += "Response OK" + Environment.NewLine;

                    string strUID = "";
                    // This takes byte 2 minus 3 bytes starting at index 6. With byte 2 = 7 that is
                    // four bytes, indices 6 to 9, printed as eight hex digits.
                    for (int i = 0; i < pRxBytes[2] - 3; i++) strUID += pRxBytes[i + 6].ToString("X2");

                    m_strResponse += "UID:" + strUID + Environment.NewLine;
                }

                m_txtResponse.Text = m_strResponse;
            }
        }

        #endregion

        #region Function

        public frmISO14443A_Special_Thailand711()
        {
            InitializeComponent();
            // A form that is not top-level can be placed inside another control, which lets the
            // host embed it.
            TopLevel = false;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null)
                return;

            // The chain starts at the GetUID handler, once the later steps of an earlier chain are
            // taken off. m_objSDK_DataReceive is never subscribed here and is only removed on
            // parent change.
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_RATS);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_SelectFile1);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_ReadData);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_GetUID);
            // Removing the handler before adding it keeps repeated clicks from subscribing GetUID
            // twice, which would run that step twice for one reply.
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_Thailand711_GetUID);
            m_strResponse = "";
            m_txtResponse.Text = "";

            // Step1 Execute GetUID
            m_objSDK.LockMessage = true;
            // The reply arrives later through DataReceive, so this method returns before any
            // result is shown.
            m_objSDK.ISO14443A_GetUID();
        }

        private void frmISO14443A_Special_Thailand711_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null)
                return;

            // This redisplays the text kept in m_strResponse. Nothing is written if the host has
            // not set the box yet.
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Removes the plain handler and every step's, and releases LockMessage, which a chain
        /// left pending would hold.
        /// </summary>
        private void frmISO14443A_Special_Thailand711_ParentChanged(object sender, EventArgs e)
        {
            // If m_objSDK is null, the first removal throws and the empty catch swallows the
            // exception, so LockMessage is not touched.
            try
            {
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_GetUID);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_RATS);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_SelectFile1);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_ReadData);
                m_objSDK.LockMessage = false;
            }
            catch
            { }
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation objInformation = new frmInformation();
            objInformation.g_strCommandName = labCommand.Text;

            string strContent = "";
            strContent += "Get the card UID";

            objInformation.g_strContent = strContent;
            // ShowDialog blocks until the dialog closes, so Dispose runs only after that.
            objInformation.ShowDialog();
            objInformation.Dispose();
        }

        #endregion
        #region Execute By Step

        /// <summary>
        /// Returns true only when byte 5 holds status 0x01. Null RxData returns false without
        /// touching the box. Otherwise the box is cleared first: an empty reply also clears
        /// m_strResponse, 0xE0 shows No Response, and any other status shows its code and the
        /// reader error name and stores that text in m_strResponse. On success the box stays empty
        /// for the caller to fill.
        /// </summary>
        private bool Special_Result(RichTextBox txtResponse)
        {
            if (m_objSDK.RxData == null)
                return false;

            byte[] pRxBytes = m_objSDK.RxData;
            txtResponse.Text = "";
            if (pRxBytes.Length <= 0)
            {
                m_strResponse = "";
                txtResponse.Text = "";
                return false;
            }

            if (pRxBytes[5] == 0xE0)
            {
                txtResponse.Text = "No Response";
                m_strResponse = txtResponse.Text;
                return false;
            }

            if (pRxBytes[5] != 0x01)
            {
                txtResponse.Text = "Response Error:" + pRxBytes[5].ToString("X2");
                txtResponse.Text += Environment.NewLine + m_objSDK.GetReaderErrorName(pRxBytes[5]);
                m_strResponse = txtResponse.Text;
                return false;
            }

            return true;
        }

        private void After_ISO14443A_Thailand711_GetUID(object sender, EventArgs e)
        {
            // Unsubscribing before anything else keeps this step from running again on the next
            // step's reply.
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_GetUID);
            if (!Special_Result(m_txtResponse))
            {
                m_objSDK.LockMessage = false;
                return;
            }

            // Step2 Execute RATS
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_Thailand711_RATS);
            m_objSDK.ISO14443A_RATS();
        }

        private void After_ISO14443A_Thailand711_RATS(object sender, EventArgs e)
        {
            byte[] SelectFileType1 = new byte[] { 0x00, 0xA4, 0x04, 0x00, 0x08, 0xA0, 0x00, 0x00, 0x02, 0x86, 0x54, 0x53, 0x10, 0x00 };

            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_RATS);
            if (!Special_Result(m_txtResponse))
            {
                m_objSDK.LockMessage = false;
                return;
            }

            // Step3 Execute SelectAPDU
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_Thailand711_SelectFile1);
            m_objSDK.ISO14443A_APDU(SelectFileType1);
        }

        private void After_ISO14443A_Thailand711_SelectFile1(object sender, EventArgs e)
        {
            byte[] ReadDataApdu = new byte[] { 0x80, 0x56, 0x32, 0x18, 0x08, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_SelectFile1);
            if (!Special_Result(m_txtResponse))
            {
                m_objSDK.LockMessage = false;
                return;
            }

            // Step4 Execute ReadData
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_Thailand711_ReadData);
            m_objSDK.ISO14443A_APDU(ReadDataApdu);
        }

        private void After_ISO14443A_Thailand711_ReadData(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_Thailand711_ReadData);
            // A failed read ends the chain and releases LockMessage, as in steps 1 to 3.
            if (!Special_Result(m_txtResponse))
            {
                m_objSDK.LockMessage = false;
                return;
            }

            // The chain is finished here, so the lock is released before the result text is built.
            m_objSDK.LockMessage = false;
            byte[] pRxBytes = m_objSDK.RxData;
            m_strResponse = "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            m_strResponse += "Response OK" + Environment.NewLine;
            /// Card ID  8 Byte.
            m_strResponse += "Card ID:9";
            // This prints the eight bytes at indices 22 to 29 (5 + 17 through 5 + 24) as 16 hex
            // digits after the literal 9.
            for (int i = 17; i < 17 + 8; i++) m_strResponse += pRxBytes[5 + i].ToString("X2");

            m_txtResponse.Text = m_strResponse;
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private Label label1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;

        /// <summary>
        /// Designer components are released only on an explicit dispose, and Form then does its own
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar with the command label, separator, and send and information buttons.
        /// It also wires Shown and ParentChanged, which redisplay the last result and unwind a
        /// pending chain.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmISO14443A_Special_Thailand711));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.label1 = new Label();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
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
            this.labCommand.Size = new Size(252, 36);
            this.labCommand.Text = "ISO14443A → Special → Thailand 7-11";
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
            this.label1.Location = new Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new Size(91, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "No Parameter";
            // 
            // frmISO14443A_Special_Thailand711
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            this.ClientSize = new Size(544, 310);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmISO14443A_Special_Thailand711";
            this.Text = "frmISO14443A_GetUID";
            this.Shown += new EventHandler(this.frmISO14443A_Special_Thailand711_Shown);
            this.ParentChanged += new EventHandler(this.frmISO14443A_Special_Thailand711_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
