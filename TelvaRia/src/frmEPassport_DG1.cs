/*
 * Reads the MRZ data group from an electronic passport through the shared SDK object in three
 * chained steps, then decodes it for display. A send-button click subscribes the select handler
 * and sends a select-file command. Each handler unsubscribes itself, checks the reply, subscribes
 * the next handler and sends the next command: select, then read, then the decoding step, which
 * fills the shared RichTextBox. Every command goes over ISO14443A when PassportType is 0 and over
 * ISO14443B otherwise. The text of the last reply is kept in m_strResponse so it can be put back
 * when the panel is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObvaRa;


namespace TelvaRia
{
    public class frmEPassport_DG1 : Form
    {
        private ToolStrip toolStrip1;
        private IContainer components = null;
        private ToolStripButton btnSendCommmand;
        private ToolStripLabel labCommand;
        private Label label1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnInformation;
        /// <summary>
        /// Text of the last reply. Each receive handler resets it once the reply passes the
        /// frame-length check, and strResponse and the Shown handler read it back.
        /// </summary>
        private string m_strResponse = ""; 
        /// <summary>
        /// Assigned by the hosting code. Only the send button checks it for null; the other
        /// handlers use it directly.
        /// </summary>
        public cls_MP_SDK m_objSDK; 
        public RichTextBox m_txtResponse;
        public frmConfigCommand m_frmConfigCommand;
        private ToolStripButton btnAdd;

        /// <summary>
        /// With TopLevel false the form can be placed as a child control inside another container
        /// instead of opening as its own window.
        /// </summary>
        public frmEPassport_DG1()
        {
            InitializeComponent();
            TopLevel = false;
        }

        /// <summary>
        /// Of the toolbar buttons only send-command is visible; the information and add buttons are
        /// created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEPassport_DG1));
            toolStrip1 = new ToolStrip();
            labCommand = new ToolStripLabel();
            toolStripSeparator1 = new ToolStripSeparator();
            btnSendCommmand = new ToolStripButton();
            btnInformation = new ToolStripButton();
            btnAdd = new ToolStripButton();
            label1 = new Label();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            toolStrip1.Anchor=AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;
            toolStrip1.AutoSize=false;
            toolStrip1.BackColor=System.Drawing.Color.LightSteelBlue;
            toolStrip1.Dock=DockStyle.None;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.ImageScalingSize=new System.Drawing.Size(32,32);
            toolStrip1.Items.AddRange(
                new ToolStripItem[] { 
                    this.labCommand, this.toolStripSeparator1, this.btnSendCommmand, this.btnInformation, this.btnAdd });
            toolStrip1.Location=new System.Drawing.Point(0,0);
            toolStrip1.Name="toolStrip1";
            toolStrip1.Size=new System.Drawing.Size(545,39);
            toolStrip1.TabIndex=0;
            toolStrip1.Text="toolStrip1";
            labCommand.Font=new System.Drawing.Font("Consolas",9F,System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,0);
            labCommand.Name="labCommand";
            labCommand.Size=new System.Drawing.Size(133,36);
            labCommand.Text="ePassport → EF.DG1";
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
            btnInformation.Visible = false;
            btnInformation.Click += new System.EventHandler(this.btnInformation_Click);
            btnAdd.DisplayStyle=ToolStripItemDisplayStyle.Image;
            btnAdd.Image=((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            btnAdd.ImageTransparentColor=System.Drawing.Color.Magenta;
            btnAdd.Name="btnAdd";
            btnAdd.Size=new System.Drawing.Size(36,36);
            btnAdd.Text="Add";
            btnAdd.Visible = false;
            btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
          
            label1.AutoSize=true;
            label1.Location=new System.Drawing.Point(12,50);
            label1.Name="label1";
            label1.Size=new System.Drawing.Size(91,14);
            label1.TabIndex=1;
            label1.Text="No Parameter";
            AutoScaleDimensions=new System.Drawing.SizeF(7F,14F);
            AutoScaleMode=AutoScaleMode.Font;
            AutoSize=true;
            BackColor=System.Drawing.Color.LightGreen;
            ClientSize=new System.Drawing.Size(544,310);
            Controls.Add(label1);
            Controls.Add(toolStrip1);
            Font=new System.Drawing.Font("Consolas",9F,System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,0);
            FormBorderStyle=FormBorderStyle.None;
            Name="frmEPassport_DG1";
            Text="frmISO14443A_GetUID";
            Shown+=new System.EventHandler(this.frmEPassport_DG1_Shown);
            ParentChanged+=new System.EventHandler(this.frmEPassport_DG1_ParentChanged);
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

        /// <summary>
        /// Maps a data-group tag byte to a readable file name, such as 0x61 to "EF.DG1(MRZ)". Any
        /// byte not listed gives an empty string.
        /// </summary>
        private string DGFileName(byte byNumber)
        {
            string strResult = "";
            switch (byNumber)
            {
                case 0x61:
                    strResult = "EF.DG1(MRZ)";
                    break;
                case 0x75:
                    strResult = "EF.DG2(Face)";
                    break;
                case 0x63:
                    strResult = "EF.DG3(Finger)";
                    break;
                case 0x76:
                    strResult = "EF.DG4(Eyes)";
                    break;
                case 0x65:
                    strResult = "EF.DG5(Displayed Portrait)";
                    break;
                case 0x66:
                    strResult = "EF.DG6(Reserved for Future Use)";
                    break;
                case 0x67:
                    strResult = "EF.DG7(Displayed Signature or Usual Mark)";
                    break;
                case 0x68:
                    strResult = "EF.DG8(Data Feature)";
                    break;
                case 0x69:
                    strResult = "EF.DG9(Structure Feature)";
                    break;
                case 0x6A:
                    strResult = "EF.DG10(Substance Feature)";
                    break;
                case 0x6B:
                    strResult = "EF.DG11(Additional Personal Detail)";
                    break;
                case 0x6C:
                    strResult = "EF.DG12(Additional Document Detail)";
                    break;
                case 0x6D:
                    strResult = "EF.DG13(Optional Detail)";
                    break;
                case 0x6E:
                    strResult = "EF.DG14(Reserved for Future Use)";
                    break;
                case 0x6F:
                    strResult = "EF.DG15(Active Authentication Public Key Info)";
                    break;
                case 0x70:
                    strResult = "EF.DG16(Person(s) to Notify)";
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Gives the check-digit value of one character: '&lt;' and '0' give 0, the digits give
        /// their own value, and 'A' to 'Z' give 10 to 35 by comparing against char code 65 + i. For
        /// example, "C" matches at i = 2 and gives 12. Anything else, such as a lowercase letter,
        /// gives 0.
        /// </summary>
        private int GetWordValue(string strData)
        {
            if (strData == "<") return 0;
            else if (strData == "1") return 1;
            else if (strData == "2") return 2;
            else if (strData == "3") return 3;
            else if (strData == "4") return 4;
            else if (strData == "5") return 5;
            else if (strData == "6") return 6;
            else if (strData == "7") return 7;
            else if (strData == "8") return 8;
            else if (strData == "9") return 9;
            else if (strData == "0") return 0;
            else
            {
                for (int i = 0; i < 26; i++)
                {
                    char c = Convert.ToChar(i + 65);
                    string strC = c.ToString();
                    if (strData == strC) return 10 + i;
                }
                return 0;
            }
        }

        /// <summary>
        /// Weights the characters 7, 3, 1 in turn and returns the sum mod 10 as a one-character
        /// string. For example, "520727" gives 35 + 6 + 0 + 49 + 6 + 7 = 103, so the result is "3".
        /// An empty string gives "0".
        /// </summary>
        private string CheckDigit(string strData)
        {
            int nSum = 0;
            
            for (int i = 0; i < strData.Length; i++)
            {
                int nValue = GetWordValue(strData.Substring(i, 1));

                if ((i + 1) % 3 == 1)
                {
                    nSum += nValue * 7;
                }
                else if ((i + 1) % 3 == 2)
                {
                    nSum += nValue * 3;
                }
                else
                {
                    nSum += nValue;
                }                
            }

            
            return (nSum % 10).ToString();
        }

        /// <summary>
        /// Expects the tag 0x61 at byte 0 and a one-byte total length at byte 1. For the MRZ fields
        /// to be decoded, bytes 2 and 3 must be 5F 1F, byte 4 must hold the MRZ length, and the
        /// ASCII text must start at byte 5. Fewer than 5 bytes, or a length that runs past the
        /// array, throws.
        /// </summary>
        private string AnalyzeEFDG1(byte[] byData)
        {
            string Result = Environment.NewLine;
            Result += "File Type:" + (byData[0] == 0x61 ? "Machine Readable Zone Information" : "Unknow");
            Result +="("+ byData[0].ToString("X2")+")" + Environment.NewLine;
            Result += "All Data Length:" + byData[1].ToString() + Environment.NewLine;
            // Without the 5F1F tag, only the file type and length lines are returned.
            if (byData[2] == 0x5f && byData[3] == 0x1f)
            {
                Result += Environment.NewLine;
                Result += "Tag:" + byData[2].ToString("X2") + byData[3].ToString("X2") + "(MRZ data)" + Environment.NewLine;
                Result += "Tag Length:" + byData[4].ToString() + Environment.NewLine;
                string ssMRZ = "";
                ssMRZ=System.Text.Encoding.ASCII.GetString(byData, 5, byData[4]);

                
                Result += "Tag Data:" + Environment.NewLine;
                // The MRZ is shown in its lines: two of 44 characters on a passport, two of 36 on a
                // visa and three of 30 on an identity card (90 characters).
                int nLines = ssMRZ.Length == 90 ? 3 : 2;
                for (int i = 0; i < nLines; i++)
                {
                    int nStart = i * ssMRZ.Length / nLines;
                    Result += "\t" + ssMRZ.Substring(nStart, (i + 1) * ssMRZ.Length / nLines - nStart) + Environment.NewLine;
                }
                Result += Environment.NewLine;

                // The offsets below are those of the 88-character passport zone; another zone shows
                // only its lines.
                if (ssMRZ.Length != 88) return Result;
                Result += "\t1.Document Type\t" + ssMRZ.Substring(0, 2).Replace("<", " ") + Environment.NewLine;
                Result += "\t2.Issuing State\t" + ssMRZ.Substring(2, 3).Replace("<", " ") + Environment.NewLine;
                Result += "\t3.Name \t\t" + ssMRZ.Substring(5, 39).Replace("<", " ") + Environment.NewLine;
                Result += "\t4.Document number\t" + ssMRZ.Substring(44, 9).Replace("<", " ") + Environment.NewLine;
                // Each stated check digit is recomputed from its field and marked "(Correct)" when
                // it matches, or "(?)" otherwise.
                string strCheckDigit = CheckDigit(ssMRZ.Substring(44, 9));
                Result += "\t5.Check Digit\t\t" + ssMRZ.Substring(53, 1).Replace("<", " ") + (strCheckDigit == ssMRZ.Substring(53, 1) ? "(Correct)" : "(?)") + Environment.NewLine;
                Result += "\t6.Nationality\t\t" + ssMRZ.Substring(54, 3).Replace("<", " ") + Environment.NewLine;
                Result += "\t7.Date of birth\t" + ssMRZ.Substring(57, 6).Replace("<", " ") + "(yymmdd)" + Environment.NewLine;
                strCheckDigit = CheckDigit(ssMRZ.Substring(57, 6));
                Result += "\t8.Check Digit\t\t" + ssMRZ.Substring(63, 1).Replace("<", " ") + (strCheckDigit == ssMRZ.Substring(63, 1) ? "(Correct)" : "(?)") + Environment.NewLine;
                Result += "\t9.Sex\t\t\t" + ssMRZ.Substring(64, 1).Replace("<", " ") + Environment.NewLine;
                Result += "\t10.Date of Expiry\t" + ssMRZ.Substring(65, 6).Replace("<", " ") + "(yymmdd)" + Environment.NewLine;
                strCheckDigit = CheckDigit(ssMRZ.Substring(65, 6));
                Result += "\t11.Check Digit\t" + ssMRZ.Substring(71, 1).Replace("<", " ") + (strCheckDigit == ssMRZ.Substring(71, 1) ? "(Correct)" : "(?)") + Environment.NewLine;
                Result += "\t12.Optional data\t" + ssMRZ.Substring(72, 14).Replace("<", " ") + Environment.NewLine;
                strCheckDigit = CheckDigit(ssMRZ.Substring(72, 14));
                Result += "\t13.Check Digit\t" + ssMRZ.Substring(86, 1).Replace("<", " ") + (strCheckDigit == ssMRZ.Substring(86, 1) ? "(Correct)" : "(?)") + Environment.NewLine;
                string ssValue="";
                // The composite digit covers three ranges of the second line: document number plus
                // its check digit (0–9), birth date plus its check digit (13–19), and expiry
                // through the optional-data check digit (21–42). It is compared with the last
                // character, which is 87 here.
                string ssLine2=ssMRZ.Substring(ssMRZ.Length/2);
                ssValue += ssLine2.Substring(0,10);
                ssValue += ssLine2.Substring(13, 7);
                ssValue += ssLine2.Substring(21, 22);
                strCheckDigit = CheckDigit(ssValue);
                Result += "\t14.Composite\t\t" + ssMRZ.Substring(ssMRZ.Length-1, 1).Replace("<", " ") + (strCheckDigit == ssMRZ.Substring(ssMRZ.Length - 1, 1) ? "(Correct)" : "(?)") + Environment.NewLine;
            }
            return Result;          


        }

        public string strResponse
        {
            get { return m_strResponse; }
        }
        
        /// <summary>
        /// Read Data,Step 2
        /// PICC->Reader:<APDU Response>
        /// </summary>
        private void m_vReadData2(object sender, EventArgs e)
        {
            // The handler removes itself first, so a later reply is not handled a second time by
            // this step.
            m_objSDK.DataReceive -= m_vReadData2;
            byte[] RxData = m_objSDK.RxData;
            if (RxData == null) return;
            int DataLength = m_objSDK.RxData.Length;
            // Byte 2 holds the length of the reply body, and the frame adds 4 bytes around it. For
            // example, byte 2 = 10 must come with a 14-byte array; any other frame is ignored and
            // leaves the text unchanged.
            if (RxData[2] + 4 != DataLength) return;
            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            
            // Byte 5 is the reader's status, and 0x01 means the card command ran. Any other value
            // is shown with the SDK's name for that error.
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
                    // The card's status word sits in the third- and second-to-last bytes, and only
                    // 90 00 counts as success.
                    if (RxData[RxData.Length - 3] != 0x90 || RxData[RxData.Length - 2] != 0x00)
                    {
                        m_strResponse += "Response Fail" + Environment.NewLine;
                        m_txtResponse.Text = m_strResponse;
                        return;
                    }
                    m_strResponse += "Response OK" + Environment.NewLine;
                    // The body minus 3 bytes, starting at index 6, is copied out; this includes
                    // the 90 00 status word. For byte 2 = 10 that is 7 bytes, indices 6 to 12.
                    byte[] byData = new byte[RxData[2] - 3];
                    for (int i = 0; i < RxData[2] - 0x03; i++)
                    {
                        byData[i] = RxData[i + 6];
                    }
                    // The SDK's AnalyzeRead2 result is treated as the raw EF.DG1 bytes that are
                    // both printed in hex and decoded.
                    byte[] byEF_DF1 = m_objSDK.AnalyzeRead2(byData);
                    m_strResponse += "Raw Data:" + m_objSDK.ByteArrayToHexString(byEF_DF1)+Environment.NewLine ;
                    m_strResponse += AnalyzeEFDG1(byEF_DF1);
                    
                }
                m_txtResponse.Text = m_strResponse;
            }
        }

        /// <summary>
        /// Read Data,Step 1
        /// PICC->Reader:<APDU Response>
        /// </summary>
        private void m_vReadData(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= m_vReadData;
            byte[] RxData = m_objSDK.RxData;
            if (RxData == null) return;
            int DataLength = m_objSDK.RxData.Length;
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
                    if (RxData[RxData.Length - 3] != 0x90 || RxData[RxData.Length - 2] != 0x00)
                    {
                        m_strResponse += "Response Fail" + Environment.NewLine;
                        m_txtResponse.Text = m_strResponse;
                        return;
                    }
                    // Same payload extraction as in the decoding step; the bytes are handed to
                    // AnalyzeRead1 to build the next command.
                    byte[] byData = new byte[RxData[2] - 3];
                    for (int i = 0; i < RxData[2] - 0x03; i++)
                    {
                        byData[i] = RxData[i + 6];
                    }

                    // Removing before adding keeps at most one subscription of the decoding step,
                    // even if this step runs again.
                    m_objSDK.DataReceive -= m_vReadData2;
                    m_objSDK.DataReceive += m_vReadData2;                    
                        
                    // The next command goes over the same protocol as the select; a PassportType
                    // of 0 means ISO14443A, and any other value means ISO14443B.
                    if(m_objSDK.PassportType==0)
                        m_objSDK.ISO14443A_APDU(m_objSDK.AnalyzeRead1(byData));
                    else
                        m_objSDK.ISO14443B_APDU(m_objSDK.AnalyzeRead1(byData));
                }
                
            }
        }

        /// <summary>
        /// R7收到数据事件
        /// Select File
        /// PICC->Reader:<APDU Response>
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // The select step; on failure it shows the error and stops the chain, since nothing
            // further is subscribed.
            m_objSDK.DataReceive -= m_objSDK_DataReceive;
            byte[] RxData = m_objSDK.RxData;
            if (RxData == null) return;
            int DataLength = m_objSDK.RxData.Length;
            if (RxData[2] + 4 != DataLength) return;
            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            if (RxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + RxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(RxData[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else if (RxData[5] == 0x01)
            {
                if (RxData[RxData.Length - 3] != 0x90 || RxData[RxData.Length - 2] != 0x00) 
                {
                    m_strResponse += "Response Fail" + Environment.NewLine;
                    m_txtResponse.Text = m_strResponse;                    
                }
                else
                {
                    // The SDK's SSC is advanced once after a successful select, before ReadData1
                    // builds the read command.
                    m_objSDK.IncreaseSSCWith1();
                    m_objSDK.DataReceive -= m_vReadData;
                    m_objSDK.DataReceive += m_vReadData;
                    if (m_objSDK.PassportType == 0)
                        m_objSDK.ISO14443A_APDU(m_objSDK.ReadData1());
                    else
                        m_objSDK.ISO14443B_APDU(m_objSDK.ReadData1());               
                }             
            }          
        }

        /// <summary>
        /// 发送命令
        /// </summary>
        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            // Without an SDK object the click does nothing, not even clearing the text.
            if (m_objSDK == null) return;
            // Replaces any earlier subscription, read steps included, so a repeated click starts a
            // single chain from select.
            m_objSDK.DataReceive -= m_vReadData;
            m_objSDK.DataReceive -= m_vReadData2;
            m_objSDK.DataReceive -= m_objSDK_DataReceive;
            m_objSDK.DataReceive += m_objSDK_DataReceive;
            // The previous result is cleared before the new chain starts, so a failed step shows
            // only the new reply.
            m_strResponse = "";
            m_txtResponse.Text = "";

            try
            {
                // A failure while building or sending the select command (no authentication yet,
                // say) is shown, and no reply is waited for.
                if (m_objSDK.PassportType == 0)
                    m_objSDK.ISO14443A_APDU(m_objSDK.SelectFile("01"));
                else
                    m_objSDK.ISO14443B_APDU(m_objSDK.SelectFile("01"));
            }
            catch (Exception ex)
            {
                // The select handler is removed again here, so a later unrelated reply does not
                // trigger it.
                m_objSDK.DataReceive -= m_objSDK_DataReceive;
                m_strResponse = ex.Message;
                m_txtResponse.Text = m_strResponse;
            }
        }
        /// <summary>
        /// 显示形
        /// </summary>
        private void frmEPassport_DG1_Shown(object sender, EventArgs e)
        {
            // When the panel is shown again, the shared box is refilled with this panel's last
            // reply, because other panels may have written to it.
            if (m_txtResponse == null) return;
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// 修改父窗口时,解除这个事件
        /// </summary>
        private void frmEPassport_DG1_ParentChanged(object sender, EventArgs e)
        {
            // Errors are swallowed, which covers the case where the SDK object has not been
            // assigned.
            try
            {
                // The select handler and the read-step handlers are all removed, so none waits on
                // replies meant for another panel.
                m_objSDK.DataReceive -= m_objSDK_DataReceive;
                m_objSDK.DataReceive -= m_vReadData;
                m_objSDK.DataReceive -= m_vReadData2;
            }
            catch { }
        }

        /// <summary>
        /// 帮助
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed as soon as it closes.
            frmInformation frm = new frmInformation();
            frm.g_strCommandName = labCommand.Text;
            string strValue = "Follow the ISO14443A standard command to get card UID.";
            frm.g_strContent = strValue;
            frm.ShowDialog();
            frm.Dispose();
            return;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // bStopOutput is set only for the duration of the ISO14443A_GetUID call. The Package
            // read afterwards is then stored under the given command name.
            m_objSDK.bStopOutput = true;
            m_objSDK.ISO14443A_GetUID();
            m_objSDK.bStopOutput = false;
            m_frmConfigCommand.AddCommand("ISO14443A → Standard → Get UID", m_objSDK.Package);
        }
    }
}
