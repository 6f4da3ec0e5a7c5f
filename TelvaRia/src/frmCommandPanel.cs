using System;
using System.Drawing;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    /// <summary>
    /// What the command panels derived from this class share, laid out and coded as
    /// frmUltralightEV1_ReadBlock: the toolbar with the command's name, Send Command,
    /// Information and Add, the fields frmMain hands over, and the reply handling. A panel sends
    /// its command in SendCommand and adds its data to the response in ShowData.
    /// </summary>
    public class frmCommandPanel : Form
    {
        #region Parameter

        public cls_MP_SDK m_objSDK = null;
        public RichTextBox m_txtResponse = null;
        public frmConfigCommand m_frmConfigCommand = null;
        public string strResponse
        {
            get { return m_strResponse; }
        }
        protected string m_strResponse = "";
        private string m_strInformation = "";
        private int m_iNextRow = 52;
        // Where AddRow puts the inputs; a panel with longer labels moves them right.
        protected int m_iInputLeft = 109;

        #endregion

        #region Event

        /// <summary>
        /// Unsubscribes first so one reply is handled once. A reply whose length (bytes 1 and 2)
        /// disagrees with the array length is ignored.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            byte[] pRxBytes = m_objSDK.RxData;
            if (pRxBytes == null)
                return;
            if (((pRxBytes[1] << 8) | pRxBytes[2]) + 4 != pRxBytes.Length)
                return;

            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            // Byte 5 is the reader's status. Any value other than 0x01 is shown as an error with
            // its hex code and name; a Desfire error also shows the card's code in byte 6.
            if (pRxBytes[5] != 0x01)
            {
                m_strResponse += "Response Error:" + pRxBytes[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(pRxBytes[5]);
                if (pRxBytes[5] == (byte)READER_COMMAND_ERROR.ERR15_DESFIRE_ERROR && pRxBytes.Length > 7)
                    m_strResponse += Environment.NewLine + "Desfire Error:" + pRxBytes[6].ToString("X2") + m_objSDK.GetDesfireErrorName(pRxBytes[6]);
            }
            else
            {
                m_strResponse += "Response OK" + Environment.NewLine;
                ShowData(pRxBytes);
            }
            m_txtResponse.Text = m_strResponse;
        }

        #endregion

        #region Function

        public frmCommandPanel() : this("", "")
        {
        }

        protected frmCommandPanel(string strCommand, string strInformation)
        {
            InitializeComponent();
            labCommand.Text = strCommand;
            m_strInformation = strInformation;
            TopLevel = false;
        }

        /// <summary>
        /// Sends the panel's command with the SDK; with bStopOutput set it only builds Package.
        /// </summary>
        protected virtual void SendCommand()
        {
        }

        /// <summary>
        /// Adds what a successful reply carries (data from byte 6 on) to m_strResponse.
        /// </summary>
        protected virtual void ShowData(byte[] pRxBytes)
        {
        }

        /// <summary>
        /// Puts an input with its label on the panel's next row below the toolbar (rows 30 px
        /// apart) and returns it.
        /// </summary>
        protected T AddRow<T>(string strLabel, T ctlInput) where T : Control
        {
            Controls.Add(new Label { Text = strLabel, Location = new Point(12, m_iNextRow + 2), AutoSize = true });
            ctlInput.Location = new Point(m_iInputLeft, m_iNextRow);
            Controls.Add(ctlInput);
            m_iNextRow += 30;
            return ctlInput;
        }

        /// <summary>
        /// Puts two radio buttons, the first checked, on the panel's next two rows.
        /// </summary>
        protected void AddChoice(RadioButton rbFirst, RadioButton rbSecond)
        {
            rbFirst.Checked = true;
            foreach (RadioButton rb in new[] { rbFirst, rbSecond })
            {
                rb.AutoSize = true;
                rb.Location = new Point(12, m_iNextRow - 1);
                Controls.Add(rb);
                m_iNextRow += 24;
            }
        }

        /// <summary>
        /// Adds the reply's data (byte 6 on) to m_strResponse as hex after its name, e.g.
        /// "Data:0A1B2C3D".
        /// </summary>
        protected void ShowHex(string strName, byte[] pRxBytes)
        {
            m_strResponse += strName + BitConverter.ToString(pRxBytes, 6, ((pRxBytes[1] << 8) | pRxBytes[2]) - 3).Replace("-", "") + Environment.NewLine;
        }

        /// <summary>
        /// For a command that takes more than one exchange: ShowData calls this before it sends
        /// the next command, whose reply comes to ShowData in the same way.
        /// </summary>
        protected void ReceiveNext()
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
        }

        /// <summary>
        /// For a panel's own chain of commands under LockMessage: a step
        /// whose status is not 0x01 shows the error and ends the chain, clearing LockMessage.
        /// </summary>
        protected bool Special_Result()
        {
            byte[] pRxBytes = m_objSDK.RxData;
            if (pRxBytes[5] == 0x01)
                return true;
            m_strResponse = "Response Error:" + pRxBytes[5].ToString("X2") + Environment.NewLine + m_objSDK.GetReaderErrorName(pRxBytes[5]);
            m_txtResponse.Text = m_strResponse;
            m_objSDK.LockMessage = false;
            return false;
        }

        /// <summary>
        /// Reads hex pairs such as "0A1B"; an empty text, an odd length or a non-hex digit gives
        /// null, and the panel then sends nothing.
        /// </summary>
        protected static byte[] HexToBytes(string strHex)
        {
            if (strHex.Length == 0 || strHex.Length % 2 != 0) return null;
            byte[] byData = new byte[strHex.Length / 2];
            for (int i = 0; i < byData.Length; i++)
                if (!byte.TryParse(strHex.Substring(i * 2, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out byData[i])) return null;
            return byData;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null)
                return;

            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
            m_strResponse = "";
            m_txtResponse.Text = "";
            SendCommand();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null || m_frmConfigCommand == null)
                return;
            // A panel that refuses its input builds no frame, and nothing is added.
            m_objSDK.Package = null;
            m_objSDK.bStopOutput = true;
            SendCommand();
            m_objSDK.bStopOutput = false;
            if (m_objSDK.Package != null)
                m_frmConfigCommand.AddCommand(labCommand.Text, m_objSDK.Package);
        }

        private void frmCommandPanel_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null)
                return;
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Add shows only on the panels that frmMain hands the Config Command pane.
        /// </summary>
        private void frmCommandPanel_VisibleChanged(object sender, EventArgs e)
        {
            btnAdd.Visible = m_frmConfigCommand != null;
        }

        private void frmCommandPanel_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            }
            catch
            { }
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation objInformation = new frmInformation();
            objInformation.g_strCommandName = labCommand.Text;
            objInformation.g_strContent = m_strInformation;
            objInformation.ShowDialog();
            objInformation.Dispose();
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSendCommmand;
        protected ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private ToolStripButton btnAdd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommandPanel));
            this.toolStrip1 = new ToolStrip();
            this.labCommand = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSendCommmand = new ToolStripButton();
            this.btnInformation = new ToolStripButton();
            this.btnAdd = new ToolStripButton();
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
            this.btnInformation,
            this.btnAdd});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(545, 39);
            this.toolStrip1.TabIndex = 0;
            // 
            // labCommand
            // 
            this.labCommand.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labCommand.Name = "labCommand";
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
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // frmCommandPanel
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // frmMain sizes the panel to the Parameter pane. Growing to fit a tall panel made Mono
            // widen the anchored toolbar on each layout, so the pane showed scroll bars.
            this.AutoSize = false;
            this.BackColor = Color.LightGreen;
            this.ClientSize = new Size(544, 310);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmCommandPanel";
            this.Shown += new EventHandler(this.frmCommandPanel_Shown);
            this.VisibleChanged += new EventHandler(this.frmCommandPanel_VisibleChanged);
            this.ParentChanged += new EventHandler(this.frmCommandPanel_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
