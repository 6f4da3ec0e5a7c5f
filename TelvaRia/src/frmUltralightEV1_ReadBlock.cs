/*
 * Sends one Ultralight EV1 page read through the shared reader object and shows the returned bytes
 * as hex. A click attaches m_objSDK_DataReceive and calls ISO14443A_UltralightEV1_ReadPage with
 * the page from nmBlock. The reply comes back later through the DataReceive event. The handler
 * detaches itself, checks that the length byte agrees with the array, and writes either the error
 * code and name or the data bytes into m_strResponse and the host's m_txtResponse box. Shown
 * restores the last text, and a parent change detaches the handler.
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
    /// Embedded panel that sends one Ultralight EV1 page read and shows the reply in the shared
    /// m_txtResponse box. TopLevel is false so a host can place it inside another control.
    /// </summary>
    public class frmUltralightEV1_ReadBlock : Form
    {
        #region Parameter

        /// <summary>
        /// Reader object supplied by the host. A null value makes Send a no-op.
        /// </summary>
        public cls_MP_SDK m_objSDK = null;
        /// <summary>
        /// Output box owned by the host, written by the click and by the reply handler without a
        /// null check.
        /// </summary>
        public RichTextBox m_txtResponse = null;
        /// <summary>
        /// Last text built for the response box. Shown writes it back.
        /// </summary>
        public string strResponse 
        {
            get { return m_strResponse; }
        }
        private string m_strResponse = "";

        #endregion

        #region Event

        /// <summary>
        /// Unsubscribes first so one reply is handled once. A reply whose length byte disagrees
        /// with the array length is ignored, and the handler is already detached by then.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            // A null reply ends the handler, and the box keeps the empty text the click left
            // there.
            byte[] pRxBytes = m_objSDK.RxData;
            if (pRxBytes == null)
                return;

            int iLen = m_objSDK.RxData.Length;
            // Byte 2 counts the bytes after it except four framing bytes. For example, a 16-byte
            // reply carries 12 there.
            if (pRxBytes[2] + 4 != iLen)
                return;

            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            // Byte 5 is the reader's status. Any value other than 0x01 is shown as an error with
            // its hex code and name.
            if (pRxBytes[5] != 0x01)
            {
                // The error name follows the hex code on the same line.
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

                    string strData = "";
                    // The data runs from byte 6 and is byte 2 minus 3 bytes long. A length of 7
                    // gives 4 data bytes, which is one page.
                    for (int i = 0; i < pRxBytes[2] - 3; i++) strData += pRxBytes[i + 6].ToString("X2");

                    // The hex string has no separators, so one 4-byte page shows as 8 characters.
                    m_strResponse += "Data:" + strData + Environment.NewLine;
                }

                // Both branches put the finished text in the box. Replies dropped by the length
                // check never get here.
                m_txtResponse.Text = m_strResponse;
            }
        }

        #endregion

        #region Function

        public frmUltralightEV1_ReadBlock()
        {
            InitializeComponent();
             TopLevel = false;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null)
                return;

            // Removing before adding keeps only one handler when Send is clicked again before a
            // reply arrives.
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
            m_strResponse = "";
            m_txtResponse.Text = "";

            // The handler is attached before this call. The page number comes from nmBlock, which
            // the designer limits to 0 to 1024, so the cast to uint is in range.
            m_objSDK.ISO14443A_UltralightEV1_ReadPage((uint)nmBlock.Value);
        }

        /// <summary>
        /// Writes this panel's last response back into the shared box when the panel is shown.
        /// </summary>
        private void frmUltralightEV1_ReadBlock_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null)
                return;

            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Leaving or changing the host drops the pending handler, so a late reply does not write
        /// into a detached panel.
        /// </summary>
        private void frmUltralightEV1_ReadBlock_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                // The try swallows the exception raised when m_objSDK is still null.
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            }
            catch
            { }
        }

        /// <summary>
        /// Opens a modal description titled with the toolbar text and disposes it once it is
        /// closed.
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation objInformation = new frmInformation();
            objInformation.g_strCommandName = labCommand.Text;

            string strContent = "";
            strContent += "Follow the Mifare Ultralight EV1 standard command to get data by page.";
            strContent += "Each page has 4 bytes data.";
            strContent += "The detail reference the Mifare Ultralight standard document.";

            objInformation.g_strContent = strContent;
            objInformation.ShowDialog();
            objInformation.Dispose();
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private Label label1;
        private NumericUpDown nmBlock;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. nmBlock sets no Minimum, so the default 0 is the lowest page that can
        /// be requested.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUltralightEV1_ReadBlock));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.label1 = new Label();
            this.nmBlock = new NumericUpDown();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmBlock)).BeginInit();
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
            this.labCommand.Size = new Size(322, 36);
            this.labCommand.Text = "ISO14443A → Mifare Ultralight EV1 → Read Page";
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
            this.label1.Location = new Point(12, 54);
            this.label1.Name = "label1";
            this.label1.Size = new Size(84, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Page Number";
            // 
            // nmBlock
            // 
            this.nmBlock.Location = new Point(109, 52);
            this.nmBlock.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.nmBlock.Name = "nmBlock";
            this.nmBlock.Size = new Size(94, 22);
            this.nmBlock.TabIndex = 2;
            this.nmBlock.TextAlign = HorizontalAlignment.Right;
            // 
            // frmUltralightEV1_ReadBlock
            // 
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
            this.Name = "frmUltralightEV1_ReadBlock";
            this.Text = "frmISO14443A_GetUID";
            this.Shown += new EventHandler(this.frmUltralightEV1_ReadBlock_Shown);
            this.ParentChanged += new EventHandler(this.frmUltralightEV1_ReadBlock_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmBlock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
