/*
 * Turns three spinner values into a Desfire read-records request through the SDK and formats the
 * reply as text. Pressing send subscribes m_objSDK_DataReceive to the SDK's DataReceive event,
 * clears the output and issues the command. The handler unsubscribes on the first reply and checks
 * the frame length. It then writes either the reader and Desfire error codes or one hex line per
 * record into m_txtResponse, and keeps the text so it can be shown again when the panel reappears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace TelvaRia
{
    /// <summary>
    /// Panel that sends Desfire "read records" and writes the reply into m_txtResponse; m_objSDK
    /// and m_txtResponse must be set by the host before use.
    /// </summary>
    public class frmDesfire_ReadRecords : Form
    {
        /// <summary>
        /// Designer controls; only the three spinners feed the command, read through GetFileNo,
        /// GetOffset and GetRecords.
        /// </summary>
        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private Label label4;
        private NumericUpDown nmRecords;
        private Label label3;
        private NumericUpDown nmOffset;
        private Label label2;
        private NumericUpDown nmFileNo;

        public ObvaRa.cls_MP_SDK m_objSDK;
        public RichTextBox m_txtResponse;
        /// <summary>
        /// Last formatted reply, starting empty; each parsed frame rebuilds it, each send clears
        /// it, and strResponse exposes it read-only.
        /// </summary>
        string m_strResponse = "";
        public string strResponse 
        {
            get 
            {
                return m_strResponse;
            }
        }
        public frmDesfire_ReadRecords()
        {
            InitializeComponent();
            // A form must not be top level to be added to another control's Controls, so this lets
            // the host dock it as a panel.
            this.TopLevel = false;
        }

        private IContainer components = null;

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
        /// Sets the spinner ranges the getters rely on: file number 0 to 255, offset 0 to 16777215,
        /// and record count 1 to 16777215 starting at 1. BeginInit and EndInit bracket the spinners
        /// so Minimum, Maximum and Value can be set in any order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDesfire_ReadRecords));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.label4 = new Label();
            this.nmRecords = new NumericUpDown();
            this.label3 = new Label();
            this.nmOffset = new NumericUpDown();
            this.label2 = new Label();
            this.nmFileNo = new NumericUpDown();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)(this.nmRecords)).BeginInit();
            ((ISupportInitialize)(this.nmOffset)).BeginInit();
            ((ISupportInitialize)(this.nmFileNo)).BeginInit();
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
            this.labCommand.Text = "ISO14443A → Mifare Desfire EV1 → Read Records";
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
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 106);
            this.label4.Name = "label4";
            this.label4.Size = new Size(56, 14);
            this.label4.TabIndex = 11;
            this.label4.Text = "Records";
            // 
            // nmRecords
            // 
            this.nmRecords.Location = new Point(81, 104);
            this.nmRecords.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
            this.nmRecords.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmRecords.Name = "nmRecords";
            this.nmRecords.Size = new Size(94, 22);
            this.nmRecords.TabIndex = 10;
            this.nmRecords.TextAlign = HorizontalAlignment.Right;
            this.nmRecords.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 78);
            this.label3.Name = "label3";
            this.label3.Size = new Size(49, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "Offset";
            // 
            // nmOffset
            // 
            this.nmOffset.Location = new Point(81, 76);
            this.nmOffset.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
            this.nmOffset.Name = "nmOffset";
            this.nmOffset.Size = new Size(94, 22);
            this.nmOffset.TabIndex = 8;
            this.nmOffset.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(63, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "File No.";
            // 
            // nmFileNo
            // 
            this.nmFileNo.Location = new Point(81, 48);
            this.nmFileNo.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nmFileNo.Name = "nmFileNo";
            this.nmFileNo.Size = new Size(58, 22);
            this.nmFileNo.TabIndex = 6;
            this.nmFileNo.TextAlign = HorizontalAlignment.Right;
            // 
            // frmDesfire_ReadRecords
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.LightGreen;
            this.ClientSize = new Size(544, 310);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nmRecords);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nmOffset);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nmFileNo);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmDesfire_ReadRecoreds";
            this.Text = "frmISO14443A_GetUID";
            this.Load += new EventHandler(this.frmDesfire_ReadRecords_Load);
            this.Shown += new EventHandler(this.frmDesfire_ReadRecords_Shown);
            this.ParentChanged += new EventHandler(this.frmDesfire_ReadRecords_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)(this.nmRecords)).EndInit();
            ((ISupportInitialize)(this.nmOffset)).EndInit();
            ((ISupportInitialize)(this.nmFileNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
      
        /// <summary>
        /// Runs when the SDK raises DataReceive after a send, and reads RxData as a frame with its
        /// length in bytes 1 and 2, a status in byte 5 and data from byte 6.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            int nReceiveLength = 0;
            // Detaches at once so each send is handled by one reply only; btnSendCommmand_Click
            // attaches again.
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            
            byte[] btRxData = m_objSDK.RxData;
            // A null reply returns after the detach, so nothing more is handled until the next
            // send.
            if (btRxData == null) return;
            int nLength = m_objSDK.RxData.Length;
            // Only frames whose total length equals bytes 1 and 2 plus 4 are parsed; any other
            // frame is dropped without changing the display.
            if (((btRxData[1] << 8) | btRxData[2]) + 4 != nLength) return;

            m_strResponse = "";
            // The local time, in 24-hour form with milliseconds, is taken when the reply is
            // handled.
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            //Reader Command Error
            if (btRxData[5] != (byte)(ObvaRa.READER_COMMAND_ERROR.OK))
            {
                // Byte 5 is the reader status; byte 6 holds a Desfire code only when the status is
                // ERR15_DESFIRE_ERROR.
                m_strResponse += "Response Error:" + btRxData[5].ToString("X2");
                // The name is appended straight after the two hex digits, with no separator.
                m_strResponse += m_objSDK.GetReaderErrorName(btRxData[5]);
                if (btRxData[5] == (byte)ObvaRa.READER_COMMAND_ERROR.ERR15_DESFIRE_ERROR)
                {
                    m_strResponse += Environment.NewLine;
                    m_strResponse += "Desfire Error:";
                    m_strResponse += btRxData[6].ToString("X2");
                    m_strResponse += m_objSDK.GetDesfireErrorName(btRxData[6]);
                }
                m_txtResponse.Text = m_strResponse;
                return;
            }

            // Data length is bytes 1 and 2 big-endian minus 3, e.g. 0x00,0x13 gives 19 - 3 = 16
            // bytes.
            nReceiveLength = 0;
            nReceiveLength = btRxData[1];
            nReceiveLength <<= 8;
            nReceiveLength += btRxData[2];
            nReceiveLength -= 3;

            // The error branch above has returned, so this test always holds when reached.
            if (btRxData[5] == (byte)(ObvaRa.READER_COMMAND_ERROR.OK))
            {
                m_strResponse += "Response OK" + Environment.NewLine;
                // GetRecords reads the spinner again now, so changing it between the send and the
                // reply changes how the data is split. Integer division drops any remainder: 16
                // bytes over 3 records gives 5 bytes each, and the last byte is not shown.
                int nRecords = GetRecords();
                // nmRecords has a minimum of 1, so this never divides by zero; e.g. 16 bytes over
                // 2 records gives 8 bytes each.
                nReceiveLength /= nRecords;
                for (int i = 0; i < nRecords; i++)
                {
                    string strData = "";
                    for (int j = 0; j < nReceiveLength; j++)
                         {
                         // Record data starts at byte 6, so with 8-byte records, record 1 spans
                         // bytes 14 to 21.
                         strData += btRxData[(6+(i*nReceiveLength))+j].ToString("X2");
                         }
                     // Records are numbered from 0 in the text.
                     m_strResponse += "Record "+i.ToString()+":";
                     m_strResponse += strData;
                     m_strResponse += Environment.NewLine; 
                }
            }
            m_txtResponse.Text = m_strResponse;

        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null) return;
            // Removing before adding keeps exactly one subscription, however often the button is
            // pressed.
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
            // Clearing before the send means a reply dropped by the length check leaves the box
            // empty rather than showing the previous result.
            m_strResponse = "";
            m_txtResponse.Text = "";
            m_objSDK.Desfire_ReadRecords(GetFileNo(), GetOffset(), GetRecords());
        }

        private void frmDesfire_ReadRecords_Shown(object sender, EventArgs e)
        {
            // Shows the last stored response again when the panel is shown.
            if (m_txtResponse == null) return;
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Leaves the handler detached, so a reply arriving after the panel is moved or removed is
        /// not written out; the next send attaches it again.
        /// </summary>
        private void frmDesfire_ReadRecords_ParentChanged(object sender, EventArgs e)
        {
            // m_objSDK may still be null here; the empty catch keeps that from throwing.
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
            frmInformation dlgInformation = new frmInformation();
            dlgInformation.g_strCommandName = labCommand.Text;
            string strContent = "Read Records is the Mifare Desfire standard command.The detail reference the Mifare Desfire standard document.";            
            dlgInformation.g_strContent = strContent;
            // ShowDialog blocks until the dialog closes, and a form shown modally is not disposed
            // on close, so Dispose follows explicitly.
            dlgInformation.ShowDialog();
            dlgInformation.Dispose();
        }

        private void frmDesfire_ReadRecords_Load(object sender, EventArgs e)
        {

        }

    

        #region Properties

        public int GetFileNo()
        {
            // The file number comes from nmFileNo, limited to 0..255.
            return (int)nmFileNo.Value;
        }

        /// <summary>
        /// The offset and the record count go to the card in three bytes, so their spinners stop
        /// at 16777215.
        /// </summary>
        public int GetOffset()
        {
            // The decimal spinner value is cast to int; the 16777215 maximum keeps it well inside
            // int range.
            return (int)nmOffset.Value;
        }

        public int GetRecords()
        {
            return (int)nmRecords.Value;
        }


        #endregion

    }
}
