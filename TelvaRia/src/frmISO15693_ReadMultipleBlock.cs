/*
 * Reads a run of ISO15693 blocks through the shared reader object and lists the returned data as
 * numbered 4-byte blocks. A click attaches m_objSDK_DataReceive and calls ISO15693_ReadMultiple
 * with the start block and count from the two spinners. The reply arrives later through the
 * DataReceive event. The handler detaches itself, checks the length and status bytes, and writes
 * either an error line or the block list into m_strResponse and the host's m_txtResponse box.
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
    /// Embedded panel that reads a run of ISO15693 blocks and lists each block as 4 hex bytes.
    /// </summary>
    public class frmISO15693_ReadMultipleBlock : Form
    {
        #region Parameter

        /// <summary>
        /// Supplied by the host. While it is null, the Send button does nothing.
        /// </summary>
        public cls_MP_SDK m_objSDK = null;
        /// <summary>
        /// Output box owned by the host. The click and the reply handler write to it without a null
        /// check, so it must be set before Send is used.
        /// </summary>
        public RichTextBox m_txtResponse = null;
        /// <summary>
        /// Gives out the last text built for the response box.
        /// </summary>
        public string strResponse
        {
            get { return m_strResponse; }
        }
        private string m_strResponse = "";

        #endregion

        #region Event

        /// <summary>
        /// Handles one reply per click. It detaches itself at the start, so a later reply reaches
        /// it only after another click.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            byte[] pRxBytes = m_objSDK.RxData;
            if (pRxBytes == null)
                return;

            int iLen = m_objSDK.RxData.Length;
            // The reply is accepted only if byte 2 plus 4 equals the array length. Any other
            // length is dropped without a message.
            if (pRxBytes[2] + 4 != iLen)
                return;

            // The text is rebuilt from scratch for each accepted reply.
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
                    // Offset into the data that starts at byte 6, moved on 4 per block. Only whole
                    // blocks are shown. A byte 2 of 9 gives 6 data bytes and one block line, and
                    // the last 2 bytes are not shown. A byte 2 of 3 gives just "Response OK".
                    int iIndex = 0;

                    m_strResponse += "Response OK" + Environment.NewLine;
                    // Block labels count on from the start block; the blocks are those the reply
                    // holds, 4 bytes each, however many were asked for.
                    for (int iBlockno = (int)nmStartBlock.Value; iIndex + 4 <= pRxBytes[2] - 3; iBlockno++)
                    {
                        string strData = "";
                        // Each block is taken as exactly 4 bytes. For example, start 10 and count
                        // 3 read bytes 6 to 17 as blocks 10, 11 and 12.
                        for (int i = 0; i < 4; i++)
                        {
                            strData += pRxBytes[iIndex + 6].ToString("X2");
                            iIndex++;
                        }
                        // The label counts from nmStartBlock as it reads when the reply arrives,
                        // not when the command was sent.
                        m_strResponse += "Block " + iBlockno.ToString() + " :" + strData + Environment.NewLine;
                    }
                }

                m_txtResponse.Text = m_strResponse;
            }
        }

        #endregion

        #region Function

        public frmISO15693_ReadMultipleBlock()
        {
            InitializeComponent();
            TopLevel = false;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null)
                return;

            // Detach, then attach, so repeated clicks still leave a single subscription.
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
            m_strResponse = "";
            m_txtResponse.Text = "";

            // The handler is attached before this call. The spinner limits keep the start block in
            // 0 to 1024 and the count in 1 to 256, so both casts to uint are in range.
            m_objSDK.ISO15693_ReadMultiple((uint)nmStartBlock.Value, (uint)(nmBlocks.Value));
        }

        /// <summary>
        /// Writes the last response back into the shared box when the panel is shown.
        /// </summary>
        private void frmISO15693_ReadMultipleBlock_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null)
                return;

            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Detaches on parent change. The try also covers a null m_objSDK.
        /// </summary>
        private void frmISO15693_ReadMultipleBlock_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            }
            catch
            { }
        }

        /// <summary>
        /// Shows a modal description titled with the toolbar label and disposes it after it closes.
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation objInformation = new frmInformation();
            objInformation.g_strCommandName = labCommand.Text;

            string strContent = "";
            strContent += "Follow the ISO15693 standard command to get data by multiple blocks.";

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
        private NumericUpDown nmStartBlock;
        private NumericUpDown nmBlocks;
        private Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the spinner limits the click relies on. nmBlocks has Minimum 1, so a zero count is
        /// never sent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmISO15693_ReadMultipleBlock));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.label1 = new Label();
            this.nmStartBlock = new NumericUpDown();
            this.nmBlocks = new NumericUpDown();
            this.label2 = new Label();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmStartBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmBlocks)).BeginInit();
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
            this.labCommand.Size = new Size(217, 36);
            this.labCommand.Text = "ISO15693 → Read Multiple Block";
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
            this.label1.Text = "Start Block";
            // 
            // nmStartBlock
            // 
            this.nmStartBlock.Location = new Point(109, 52);
            this.nmStartBlock.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.nmStartBlock.Name = "nmStartBlock";
            this.nmStartBlock.Size = new Size(80, 22);
            this.nmStartBlock.TabIndex = 2;
            this.nmStartBlock.TextAlign = HorizontalAlignment.Right;
            // 
            // nmBlocks
            // 
            this.nmBlocks.Location = new Point(109, 80);
            this.nmBlocks.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
            this.nmBlocks.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmBlocks.Name = "nmBlocks";
            this.nmBlocks.Size = new Size(80, 22);
            this.nmBlocks.TabIndex = 4;
            this.nmBlocks.TextAlign = HorizontalAlignment.Right;
            this.nmBlocks.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 82);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "Block Count";
            // 
            // frmISO15693_ReadMultipleBlock
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            this.ClientSize = new Size(544, 310);
            this.Controls.Add(this.nmBlocks);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nmStartBlock);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmISO15693_ReadMultipleBlock";
            this.Text = "frmISO14443A_GetUID";
            this.Shown += new EventHandler(this.frmISO15693_ReadMultipleBlock_Shown);
            this.ParentChanged += new EventHandler(this.frmISO15693_ReadMultipleBlock_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmStartBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmBlocks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
