/*
 * Shows the identifier of a FeliCa card, using a system code and a reserved byte entered by the
 * user. The send button parses both text boxes into bytes, subscribes a one-shot handler and calls
 * Felica_GetUID on the shared SDK object. The handler checks the frame length and the reader
 * status and prints the body bytes as hex. The last text is kept so it can be shown again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public class frmFelica_GetUID : Form
    {
        private ToolStrip toolStrip1;
        private IContainer components = null;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Text of the last reply, restored into the shared box when the panel is shown.
        /// </summary>
        private string m_strResponse = ""; 
        public cls_MP_SDK m_objSDK; 
        public RichTextBox m_txtResponse;
        private TextBox txtSystemCode; 
        private TextBox txtReserved;
      
        public frmFelica_GetUID()
        {
            InitializeComponent();
            TopLevel = false;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFelica_GetUID));
            toolStrip1=new ToolStrip();
            labCommand=new ToolStripLabel();
            toolStripSeparator1=new ToolStripSeparator();
            btnSendCommmand=new ToolStripButton();
            btnInformation=new ToolStripButton();
            label1=new Label();
            label2=new Label();
            txtSystemCode=new TextBox();
            txtReserved=new TextBox();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            toolStrip1.Anchor=AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;
            toolStrip1.AutoSize=false;
            toolStrip1.BackColor=System.Drawing.Color.LightSteelBlue;
            toolStrip1.Dock=DockStyle.None;
            toolStrip1.GripStyle=ToolStripGripStyle.Hidden;
            toolStrip1.ImageScalingSize=new System.Drawing.Size(32,32);
            toolStrip1.Items.AddRange(
                new ToolStripItem[] { 
                    this.labCommand, this.toolStripSeparator1,this.btnSendCommmand, this.btnInformation });
            toolStrip1.Location=new System.Drawing.Point(0,0);
            toolStrip1.Name="toolStrip1";
            toolStrip1.Size=new System.Drawing.Size(545,39);
            toolStrip1.TabIndex=0;
            toolStrip1.Text="toolStrip1";
            labCommand.Font=new System.Drawing.Font("Consolas",9F,System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,0);
            labCommand.Name="labCommand";
            labCommand.Size=new System.Drawing.Size(119,36);
            labCommand.Text="Felica → Get UID";
            toolStripSeparator1.Name="toolStripSeparator1";
            toolStripSeparator1.Size=new System.Drawing.Size(6,39);
            btnSendCommmand.DisplayStyle=ToolStripItemDisplayStyle.Image;
            btnSendCommmand.Image=((System.Drawing.Image)(resources.GetObject("btnSendCommmand.Image")));
            btnSendCommmand.ImageTransparentColor=System.Drawing.Color.Magenta;
            btnSendCommmand.Name="btnSendCommmand";
            btnSendCommmand.Size=new System.Drawing.Size(36,36);
            btnSendCommmand.Text="Send Command";
            btnSendCommmand.TextImageRelation=TextImageRelation.ImageAboveText;
            btnSendCommmand.Click+=new System.EventHandler(btnSendCommmand_Click);
            btnInformation.DisplayStyle=ToolStripItemDisplayStyle.Image;
            btnInformation.Image=((System.Drawing.Image)(resources.GetObject("btnInformation.Image")));
            btnInformation.ImageTransparentColor=System.Drawing.Color.Magenta;
            btnInformation.Name="btnInformation";
            btnInformation.Size=new System.Drawing.Size(36,36);
            btnInformation.Text="Information";
            btnInformation.Click += new System.EventHandler(this.btnInformation_Click);
           
            label1.AutoSize=true;
            label1.Location=new System.Drawing.Point(12,54);
            label1.Name="label1";
            label1.Size=new System.Drawing.Size(84,14);
            label1.TabIndex=1;
            label1.Text="System Code";
            label2.AutoSize=true;
            label2.Location=new System.Drawing.Point(12,82);
            label2.Name="label2";
            label2.Size=new System.Drawing.Size(63,14);
            label2.TabIndex=2;
            label2.Text="Reserved";
            txtSystemCode.Location=new System.Drawing.Point(102,51);
            txtSystemCode.MaxLength=4;
            txtSystemCode.Name="txtSystemCode";
            txtSystemCode.Size=new System.Drawing.Size(72,22);
            txtSystemCode.TabIndex=3;
            txtSystemCode.Text="FFFF";
            txtReserved.Location=new System.Drawing.Point(102,79);
            txtReserved.MaxLength=2;
            txtReserved.Name="txtReserved";
            txtReserved.Size=new System.Drawing.Size(72,22);
            txtReserved.TabIndex=4;
            txtReserved.Text="00";

            AutoScaleDimensions=new System.Drawing.SizeF(7F,14F);
            AutoScaleMode=AutoScaleMode.Font;
            AutoSize=true;
            BackColor=System.Drawing.Color.LightGreen;
            ClientSize=new System.Drawing.Size(544,310);
            Controls.Add(txtReserved);
            Controls.Add(txtSystemCode);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(toolStrip1);
            Font=new System.Drawing.Font("Consolas",9F,System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,0);
            FormBorderStyle=FormBorderStyle.None;
            Name="frmFelica_GetUID";
            Text="frmISO14443A_GetUID";
            Shown+=new System.EventHandler(this.frmFelica_GetUID_Shown);
            ParentChanged+=new System.EventHandler(this.frmFelica_GetUID_ParentChanged);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string strResponse
        {
            get { return m_strResponse; }
        }


        /// <summary>
        /// 收到数据事件，返回卡号
        /// Read to Reader
        /// PICC->Reader:<APDU Response>
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // Unlike the passport panel, this handler checks no card status word; every body byte
            // is printed.
            m_objSDK.DataReceive -= m_objSDK_DataReceive;
            byte[] RxData = m_objSDK.RxData;
            if (RxData == null) return;
            int DataLength = m_objSDK.RxData.Length;
            // The array length must equal byte 2 plus 4, or the reply is ignored.
            if (RxData[2] + 4 != DataLength) return;
            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            if (RxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + RxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(RxData[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else
            {
                if (RxData[5] == 0x01)
                {
                    m_strResponse += "Response OK" + Environment.NewLine;
                    string strValue = "";
                    // The body minus 3 bytes, starting at index 6, becomes the UID text. For
                    // example, byte 2 = 11 gives 8 bytes, or 16 hex digits.
                    for (int i = 0; i < RxData[2] - 0x03; i++)
                        strValue += RxData[i + 6].ToString("X2");
                    m_strResponse += "UID:" + strValue + Environment.NewLine;
                }
                m_txtResponse.Text = m_strResponse;
            }
        }

        /// <summary>
        /// 发送命令
        /// </summary>
        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null) return;
            // Remove-then-add keeps a single subscription when the button is clicked repeatedly.
            m_objSDK.DataReceive -= m_objSDK_DataReceive;
            m_objSDK.DataReceive += m_objSDK_DataReceive;
            m_strResponse = "";
            m_txtResponse.Text = "";
            
            m_objSDK.Felica_GetUID(GetSystemCode(), GetReserved());
        }
        /// <summary>
        /// 显示形
        /// </summary>
        private void frmFelica_GetUID_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null) return;
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// 修改父窗口时,解除这个事件
        /// </summary>
        private void frmFelica_GetUID_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= m_objSDK_DataReceive;
            }
            catch { }
        }

        /// <summary>
        /// 帮助
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frm = new frmInformation();
            frm.g_strCommandName = labCommand.Text;
            string strValue = "Follow the Felica standard command to get UID.The detail reference the Felica standard document.";
            frm.g_strContent = strValue;
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Turns the 4 hex characters into 2 bytes; "FFFF" gives FF FF. A parse failure stops the
        /// loop and leaves the later bytes 0, so "FF" gives FF 00.
        /// </summary>
        private byte[] GetSystemCode()
        {
            byte[] bySystemCode = new byte[2];
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    bySystemCode[i] = Convert.ToByte(txtSystemCode.Text.Substring(i * 2, 2), 16);
                }
            }
            catch { }
            return bySystemCode;
        }
        /// <summary>
        /// Reads the first 2 characters as hex; a shorter or non-hex entry gives 0x00.
        /// </summary>
        private byte GetReserved()
        {
            byte byReserved = 0x00;
            try
            {
                byReserved = Convert.ToByte(txtReserved.Text.Substring(0, 2), 16);
            }
            catch { }
            return byReserved;
        }
    }
}
