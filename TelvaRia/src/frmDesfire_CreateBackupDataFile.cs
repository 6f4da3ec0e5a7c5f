/*
 * Shows a Windows Forms page that collects a file number, four access values and a file size, and
 * passes them to the SDK's Desfire_CreateBackupDataFile call when the send button is clicked. The
 * reply comes back later through the SDK's DataReceive event. The page subscribes just before
 * sending and unsubscribes once a reply of the right length arrives, or when its parent changes.
 * The reply is formatted into m_strResponse and copied into the response box the host assigns. The
 * Shown handler copies it in again when the page reappears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_CreateBackupDataFile : Form
    {
        /// <summary>
        /// Assigned by the host after construction; while it is null the send button does nothing.
        /// </summary>
        public ObvaRa.cls_MP_SDK m_objSDK;
        /// <summary>
        /// Output box supplied by the host; this class never creates it, and the click handler
        /// writes to it without a null check.
        /// </summary>
        public RichTextBox m_txtResponse;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::TelvaRia.frmDesfire_CreateBackupDataFile));
            this.toolStrip1 = new global::System.Windows.Forms.ToolStrip();
            this.labCommand = new global::System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.btnSendCommmand = new global::System.Windows.Forms.ToolStripButton();
            this.btnInformation = new global::System.Windows.Forms.ToolStripButton();
            this.nmFileSize = new global::System.Windows.Forms.NumericUpDown();
            this.label7 = new global::System.Windows.Forms.Label();
            this.nmFileNo = new global::System.Windows.Forms.NumericUpDown();
            this.label6 = new global::System.Windows.Forms.Label();
            this.nmChange = new global::System.Windows.Forms.NumericUpDown();
            this.nmWrite = new global::System.Windows.Forms.NumericUpDown();
            this.nmRead = new global::System.Windows.Forms.NumericUpDown();
            this.label5 = new global::System.Windows.Forms.Label();
            this.label3 = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            this.nmReadWrite = new global::System.Windows.Forms.NumericUpDown();
            this.label4 = new global::System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmFileSize)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmFileNo)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmChange)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmWrite)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmRead)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmReadWrite)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = global::System.Drawing.Color.LightSteelBlue;
            this.toolStrip1.Dock = global::System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new global::System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.labCommand,
            this.toolStripSeparator1,
            this.btnSendCommmand,
            this.btnInformation});
            this.toolStrip1.Location = new global::System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new global::System.Drawing.Size(545, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // labCommand
            // 
            this.labCommand.Font = new global::System.Drawing.Font("Consolas", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCommand.Name = "labCommand";
            this.labCommand.Size = new global::System.Drawing.Size(399, 36);
            this.labCommand.Text = "ISO14443A → Mifare Desfire EV1 → Create Backup Data File";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new global::System.Drawing.Size(6, 39);
            // 
            // btnSendCommmand
            // 
            this.btnSendCommmand.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSendCommmand.Image = ((global::System.Drawing.Image)(resources.GetObject("btnSendCommmand.Image")));
            this.btnSendCommmand.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnSendCommmand.Name = "btnSendCommmand";
            this.btnSendCommmand.Size = new global::System.Drawing.Size(36, 36);
            this.btnSendCommmand.Text = "Send Command";
            this.btnSendCommmand.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSendCommmand.Click += new global::System.EventHandler(this.btnSendCommmand_Click);
            // 
            // btnInformation
            // 
            this.btnInformation.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInformation.Image = ((global::System.Drawing.Image)(resources.GetObject("btnInformation.Image")));
            this.btnInformation.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnInformation.Name = "btnInformation";
            this.btnInformation.Size = new global::System.Drawing.Size(36, 36);
            this.btnInformation.Text = "Information";
            this.btnInformation.Click += new global::System.EventHandler(this.btnInformation_Click);
            // 
            // nmFileSize
            // 
            this.nmFileSize.Location = new global::System.Drawing.Point(144, 189);
            this.nmFileSize.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
            this.nmFileSize.Name = "nmFileSize";
            this.nmFileSize.Size = new global::System.Drawing.Size(82, 22);
            this.nmFileSize.TabIndex = 29;
            this.nmFileSize.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new global::System.Drawing.Point(12, 191);
            this.label7.Name = "label7";
            this.label7.Size = new global::System.Drawing.Size(112, 14);
            this.label7.TabIndex = 28;
            this.label7.Text = "File Size(Byte)";
            // 
            // nmFileNo
            // 
            this.nmFileNo.Location = new global::System.Drawing.Point(144, 161);
            this.nmFileNo.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nmFileNo.Name = "nmFileNo";
            this.nmFileNo.Size = new global::System.Drawing.Size(82, 22);
            this.nmFileNo.TabIndex = 27;
            this.nmFileNo.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new global::System.Drawing.Point(12, 163);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(63, 14);
            this.label6.TabIndex = 26;
            this.label6.Text = "File No.";
            // 
            // nmChange
            // 
            this.nmChange.Location = new global::System.Drawing.Point(144, 133);
            this.nmChange.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nmChange.Name = "nmChange";
            this.nmChange.Size = new global::System.Drawing.Size(82, 22);
            this.nmChange.TabIndex = 25;
            this.nmChange.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nmWrite
            // 
            this.nmWrite.Location = new global::System.Drawing.Point(144, 77);
            this.nmWrite.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nmWrite.Name = "nmWrite";
            this.nmWrite.Size = new global::System.Drawing.Size(82, 22);
            this.nmWrite.TabIndex = 24;
            this.nmWrite.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nmRead
            // 
            this.nmRead.Location = new global::System.Drawing.Point(144, 49);
            this.nmRead.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nmRead.Name = "nmRead";
            this.nmRead.Size = new global::System.Drawing.Size(82, 22);
            this.nmRead.TabIndex = 23;
            this.nmRead.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new global::System.Drawing.Point(12, 135);
            this.label5.Name = "label5";
            this.label5.Size = new global::System.Drawing.Size(98, 14);
            this.label5.TabIndex = 22;
            this.label5.Text = "Change Access";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new global::System.Drawing.Point(12, 107);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(126, 14);
            this.label3.TabIndex = 21;
            this.label3.Text = "Read/Write Access";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new global::System.Drawing.Point(12, 79);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(91, 14);
            this.label2.TabIndex = 20;
            this.label2.Text = "Write Access";
            // 
            // nmReadWrite
            // 
            this.nmReadWrite.Location = new global::System.Drawing.Point(144, 105);
            this.nmReadWrite.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nmReadWrite.Name = "nmReadWrite";
            this.nmReadWrite.Size = new global::System.Drawing.Size(82, 22);
            this.nmReadWrite.TabIndex = 19;
            this.nmReadWrite.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new global::System.Drawing.Point(12, 51);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(84, 14);
            this.label4.TabIndex = 18;
            this.label4.Text = "Read Access";
            // 
            // frmDesfire_CreateBackupDataFile
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = global::System.Drawing.Color.LightGreen;
            this.ClientSize = new global::System.Drawing.Size(544, 310);
            this.Controls.Add(this.nmFileSize);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.nmFileNo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nmChange);
            this.Controls.Add(this.nmWrite);
            this.Controls.Add(this.nmRead);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nmReadWrite);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.toolStrip1);
            this.Font = new global::System.Drawing.Font("Consolas", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDesfire_CreateBackupDataFile";
            this.Text = "frmISO14443A_GetUID";
            this.Load += new global::System.EventHandler(this.frmDesfire_CreateBackupDataFile_Load);
            this.Shown += new global::System.EventHandler(this.frmDesfire_CreateBackupDataFile_Shown);
            this.ParentChanged += new global::System.EventHandler(this.frmDesfire_CreateBackupDataFile_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmFileSize)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmFileNo)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmChange)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmWrite)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmRead)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nmReadWrite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
 
        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSendCommmand;
        private System.Windows.Forms.ToolStripLabel labCommand;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnInformation;
        /// <summary>
        /// None of the spinners sets a Minimum, so each one starts at and cannot go below 0; their
        /// maximums are set in InitializeComponent.
        /// </summary>
        private NumericUpDown nmFileSize;
        private Label label7;
        private NumericUpDown nmFileNo;
        private Label label6;
        private NumericUpDown nmChange;
        private NumericUpDown nmWrite;
        private NumericUpDown nmRead;
        private Label label5;
        private Label label3;
        private Label label2;
        private NumericUpDown nmReadWrite;
        private Label label4;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the last formatted reply; it is emptied on every send, so strResponse returns ""
        /// until a reply passes the length check.
        /// </summary>
        private string m_strResponse = "";
        public string strResponse
        {
            get { return m_strResponse; }
        }

        //Constructor
        public frmDesfire_CreateBackupDataFile()
        {
            InitializeComponent();
            // Not top-level, so the page can be hosted inside another window's control.
            this.TopLevel = false;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            // Does nothing until the host assigns the SDK; m_txtResponse must be set as well
            // before a click.
            if (m_objSDK == null) return;
            // Removing before adding keeps a single subscription when the button is clicked
            // several times before a reply arrives.
            m_objSDK.DataReceive -= new System.EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new System.EventHandler(m_objSDK_DataReceive);
            // Both are cleared before sending so an earlier result is not left showing if no
            // matching reply arrives.
            m_strResponse = "";
            m_txtResponse.Text = "";
            // Each getter casts its spinner's decimal to int, so the call receives a file number
            // of 0 to 255, access values of 0 to 15 and a size of 0 to 16777215.
            m_objSDK.Desfire_CreateBackupDataFile(GetFileNo(), GetReadAccess(), GetWriteAccess(),
                                    GetReadWriteAccess(), GetChangeAccess(), GetFileSize());
        }

        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            byte[] RxData = m_objSDK.RxData;
            if (RxData == null) return;
            // The byte at index 2 plus 4 must equal the packet length; for example, RxData[2] = 3
            // accepts only a 7-byte packet, and any other packet is ignored while the subscription
            // stays.
            int RxDataLength = m_objSDK.RxData.Length;

            //Check if it is the response of this command
            if (RxData[2] + 4 != RxDataLength) return;
            // Unsubscribes on the first reply that passes the check, so each click handles exactly
            // one response and the handler never stacks.
            m_objSDK.DataReceive -= new System.EventHandler(m_objSDK_DataReceive);

            m_strResponse = "";
            // Uses the local clock at the moment the reply is handled, not the time it was sent.
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            //Error
            if (RxData[5] != (int)(FUNCTION_ERROR_CODE_INFO.RESPONSE_SUCCESS))
            {
                // Writes the status byte at index 5 as two hex digits, followed directly by the
                // reader's name for that code with no separator.
                m_strResponse += "Response Error:" + RxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(RxData[5]);

                //Desfire Error Code
                if (RxData[5] == (int)(FUNCTION_ERROR_CODE_INFO.DESFIRE_ERROR_CODE))
                {
                    // This second line is added only for the Desfire error status, and the card's
                    // own code is read from index 6.
                    m_strResponse += Environment.NewLine + "Desfire Error:" + RxData[6].ToString("X2") + m_objSDK.GetDesfireErrorName(RxData[6]);
                }
                m_txtResponse.Text = m_strResponse;
            }
            //Display
            else
            {
                // Always true in this branch, since the error branch already took every other
                // status.
                if (RxData[5] == (int)(FUNCTION_ERROR_CODE_INFO.RESPONSE_SUCCESS))
                {
                    m_strResponse += "Response OK" + Environment.NewLine;
                }
                m_txtResponse.Text = m_strResponse;
            }

        }

        private void frmDesfire_CreateBackupDataFile_Shown(object sender, EventArgs e)
        {
            // Replays the last result when the page is shown again, as the response box is shared
            // between pages.
            if (m_txtResponse == null) return;
            m_txtResponse.Text = m_strResponse;
        }

        private void frmDesfire_CreateBackupDataFile_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                // Detaches when the page is moved or removed so a reply for another page does not
                // update this one; an unset SDK throws here and is ignored.
                m_objSDK.DataReceive -= new System.EventHandler(m_objSDK_DataReceive);
            }
            catch { }
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frmInfo = new frmInformation();
            frmInfo.g_strCommandName = labCommand.Text;
            frmInfo.g_strContent = "Create Backup Data File is the Mifare Desfire standard command.The detail reference the Mifare Desfire standard document.";
            // ShowDialog blocks until the window closes, and a form shown this way is not disposed
            // on close, hence the explicit Dispose.
            frmInfo.ShowDialog();
            frmInfo.Dispose();

        }

        private void frmDesfire_CreateBackupDataFile_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The four access values are limited to 0 to 15 by their spinners: a key number 0 to 13,
        /// 14 for free access and 15 for never.
        /// </summary>
        public int GetReadAccess()
        {
            return (int)nmRead.Value;
        }

        public int GetWriteAccess()
        {
            return (int)nmWrite.Value;
        }
        public int GetReadWriteAccess()
        {
            return (int)nmReadWrite.Value;
        }
        public int GetChangeAccess()
        {
            return (int)nmChange.Value;
        }


        /// <summary>
        /// Bounded to 0 to 255 by its spinner, so the value fits in one byte.
        /// </summary>
        public int GetFileNo()
        {
            return (int)nmFileNo.Value;
        }

        /// <summary>
        /// The spinner caps the size at 16777215, the largest value in three bytes.
        /// </summary>
        public int GetFileSize()
        {
            // The cast to int cannot overflow, since 16777215 is well below int.MaxValue.
            return (int)nmFileSize.Value;
        }
    }
}
