/*
 * Reads the EF.DG13 data group from an electronic passport through the m_objSDK reader object and
 * shows the result in a text box supplied by the host. The send button hooks the first reply
 * handler and sends a select for "0D". Each stage then checks the reader frame, hooks the next
 * handler and sends the next command built from the reply. The last stage writes the decoded bytes
 * and a DG13 header summary. All stages share m_strResponse, which is mirrored into m_txtResponse
 * and exposed through strResponse, so the host must set m_objSDK and m_txtResponse before the
 * first click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;

using System.Security.Cryptography;				//--加解密庫 --//
using System.Security.Cryptography.X509Certificates;

using System.Text;								//--為了使用 ASCII --//
using ObvaRa;

namespace TelvaRia
{
	/// <summary>
	/// Panel shown inside a host window (TopLevel is false) that reads EF.DG13 in
	/// three chained exchanges: select, first read, second read. Each reply handler unhooks itself
	/// and hooks the next stage.
	/// </summary>
	public class frmEPassport_DGSOD : Form
	{
		private ToolStrip toolStrip1;
		private ToolStripButton btnSendCommmand;
		private ToolStripLabel labCommand;
		private Label label1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton btnInformation;
		private ToolStripButton btnAdd;
		private IContainer components = null;
		
		/// <summary>
		/// Set by the host. Every stage reads replies through its RxData and its DataReceive event.
		/// The send button does nothing while it is null, but btnAdd_Click uses it without a check.
		/// </summary>
		public cls_MP_SDK m_objSDK = null;
		/// <summary>
		/// Output box supplied by the host. The send button and all three stages write
		/// m_txtResponse.Text without a null check, and only the Shown handler checks it for null.
		/// </summary>
		public RichTextBox m_txtResponse = null;
		
		public frmEPassport_DGSOD()
		{
			InitializeComponent();
			// With TopLevel false the host can add this form as a child control inside its own
			// window.
			this.TopLevel = false;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEPassport_DGSOD));
			this.toolStrip1 = new ToolStrip();
			this.labCommand = new ToolStripLabel();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.btnSendCommmand = new ToolStripButton();
			this.btnInformation = new ToolStripButton();
			this.btnAdd = new ToolStripButton();
			this.label1 = new Label();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
									| AnchorStyles.Right)));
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
			this.toolStrip1.Text = "toolStrip1";
			// 
			// labCommand
			// 
			this.labCommand.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.labCommand.Name = "labCommand";
			this.labCommand.Size = new Size(133, 36);
			this.labCommand.Text = "ePassport → EF.DG13";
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
			this.btnInformation.Visible = false;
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
			this.btnAdd.Visible = false;
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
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
			// frmEPassport_DGSOD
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
			this.Name = "frmEPassport_DGSOD";
			this.Text = "frmISO14443A_GetUID";
			this.Shown += new EventHandler(this.frmEPassport_DGSOD_Shown);
			this.ParentChanged += new EventHandler(this.frmEPassport_DGSOD_ParentChanged);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		

		private void btnSendCommmand_Click(object sender, EventArgs e)
		{
			
			if (m_objSDK == null) return;
			
			// Removing before adding keeps exactly one subscription, so repeated clicks do not
			// make the handler run once per click; the read stages of an earlier chain go too.
			m_objSDK.DataReceive -= new EventHandler(m_vReadData);
			m_objSDK.DataReceive -= new EventHandler(m_vReadData2);
			m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
			m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
			// Cleared before sending, so a rejected reply leaves no text from an earlier run in
			// the shared response.
			m_strResponse = "";
			
			m_txtResponse.Text = "";
			
			try
			{

				// PassportType 0 sends through the Type A APDU call and any other value through
				// Type B. The first two stages make the same choice for their follow-up commands.
				if (m_objSDK.PassportType == 0)
				{
					m_objSDK.ISO14443A_APDU(m_objSDK.SelectFile("0D"));
					
				}
				else
				{
					m_objSDK.ISO14443B_APDU(m_objSDK.SelectFile("0D"));
				}
			}
			catch (Exception ex)
			{
				// A select that cannot be built or sent shows why and waits for no reply.
				m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
				m_strResponse = ex.Message;
				m_txtResponse.Text = m_strResponse;
			}
			
		}
		
		/// <summary>
		/// Third stage: checks the reply to the command built by AnalyzeRead1, then writes the
		/// decoded bytes and the DG13 header summary. It unhooks itself first, so a second reply is
		/// ignored.
		/// </summary>
		private void m_vReadData2(object sender, EventArgs e)
		{			
			int i = 0;
			m_objSDK.DataReceive -= new EventHandler(m_vReadData2);
			
			byte[] byRxData = m_objSDK.RxData;
			if (byRxData == null) return;
			
			int iRxLen = m_objSDK.RxData.Length;
			// A frame is accepted only when its length equals byte 2 plus 4; for example, byte 2
			// of 10 needs exactly 14 bytes. A mismatched frame ends the chain without any message,
			// because the handler has already unhooked itself.
			if ((byRxData[2] + 4) != iRxLen) return;
			
			m_strResponse = "";
			m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
			// Byte 5 is the reader status. 0x01 means the card answered, and any other value is
			// shown in hex with the name returned by GetReaderErrorName.
			if (byRxData[5] != 0x01)
			{
				m_strResponse += "Response Error:" + byRxData[5].ToString("X2");
				//--Get Error Name--//
				m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);
				//-------------------//
				
				m_txtResponse.Text = m_strResponse;
			}
			else
			{
			    if (byRxData[5] == 0x01)
				{
					// The card status word sits in the third-last and second-last bytes, and 90 00
					// is the ISO 7816 success code. The final byte of the frame is not checked.
					if (byRxData[byRxData.Length-3] != 0x90 || byRxData[byRxData.Length-2] != 0x00) 
					{
						m_strResponse += "Response Fail" + Environment.NewLine;
						m_txtResponse.Text = m_strResponse;
						return;	
					}
					
					m_strResponse += "Response OK" + Environment.NewLine;
					
					// The payload is byte 2 minus 3 bytes, taken from index 6. With byte 2 of 10
					// that is indices 6 to 12, so the copy still ends with the 90 00 status word.
					byte[] byData = new byte[byRxData[2] - 3];
					for (i = 0; i < (byRxData[2] - 3); i++)
					{
						byData[i] = byRxData[i + 6];
					}

					// The bytes returned by AnalyzeRead2 are shown as hex and passed to
					// AnalyzeEFDG13, which reads at least their first two bytes.
					byte[] byReadData = m_objSDK.AnalyzeRead2(byData);
					
					m_strResponse += "Raw Data:" + m_objSDK.ByteArrayToHexString(byReadData) + Environment.NewLine;
					
					
					m_strResponse += AnalyzeEFDG13(byReadData);
				}
				
				m_txtResponse.Text = m_strResponse;
			}
		}
		
		/// <summary>
		/// Second stage: checks the reply to ReadData1 by the same frame rules and passes its
		/// payload to AnalyzeRead1 to build the next command. On success it writes nothing to the
		/// text box; only the response time stays in m_strResponse until the third stage replaces
		/// it.
		/// </summary>
		private void m_vReadData(object sender, EventArgs e)
		{
			int i = 0;
			m_objSDK.DataReceive -= new EventHandler(m_vReadData);
			
			byte[] byRxData = m_objSDK.RxData;
			if (byRxData == null) return;
			
			int iRxLen = m_objSDK.RxData.Length;
			if ((byRxData[2] + 4) != iRxLen) return;
			
			m_strResponse = "";
			m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
			if (byRxData[5] != 0x01)
			{
				m_strResponse += "Response Error:" + byRxData[5].ToString("X2");
				//--Get Error Name--//
				m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);
				//-------------------//
				
				m_txtResponse.Text = m_strResponse;
			}
			else
			{
			    if (byRxData[5] == 0x01)
				{
					if (byRxData[byRxData.Length-3] != 0x90 || byRxData[byRxData.Length-2] != 0x00) 
					{
						m_strResponse += "Response Fail" + Environment.NewLine;
						m_txtResponse.Text = m_strResponse;
						return;	
					}
					
					
					byte[] byData = new byte[byRxData[2] - 3];
					for (i = 0; i < (byRxData[2] - 3); i++)
					{
						byData[i] = byRxData[i + 6];
					}

					// The next stage is hooked before the send, so a reply raised during the send
					// call still reaches it. Removing the handler first keeps a single
					// subscription.
					m_objSDK.DataReceive -= new EventHandler(m_vReadData2);
					m_objSDK.DataReceive += new EventHandler(m_vReadData2);
					
					
					if (m_objSDK.PassportType == 0)
					{
						m_objSDK.ISO14443A_APDU(m_objSDK.AnalyzeRead1(byData));
						
					}
					else
					{
						m_objSDK.ISO14443B_APDU(m_objSDK.AnalyzeRead1(byData));
					}
				}
			}
		}
		
		/// <summary>
		/// Read-only view of the last text built by any stage, so the host can fetch it without
		/// reading the text box.
		/// </summary>
		public string strResponse
		{
			get{return m_strResponse;}
		}
		private string m_strResponse = "";
		/// <summary>
		/// First stage: handles the reply to the select. On success it calls IncreaseSSCWith1
		/// before ReadData1, so the read command is built after that step, and it hooks m_vReadData
		/// before sending.
		/// </summary>
		private void m_objSDK_DataReceive(object sender, EventArgs e)
		{
			m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
			
			byte[] byRxData = m_objSDK.RxData;
			if (byRxData == null) return;

			int iRxLen = m_objSDK.RxData.Length;
			if ((byRxData[2] + 4) != iRxLen) return;
			
			m_strResponse = "";
			m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
			if (byRxData[5] != 0x01)
			{
				m_strResponse += "Response Error:" + byRxData[5].ToString("X2");
				//--Get Error Name--//
				m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);
				//-------------------//
				
				m_txtResponse.Text = m_strResponse;
			}
			else
			{
				if (byRxData[5] == 0x01)
				{
					if (byRxData[byRxData.Length-3] != 0x90 || byRxData[byRxData.Length-2] != 0x00) 
					{
						m_strResponse += "Response Fail" + Environment.NewLine;
						m_txtResponse.Text = m_strResponse;
						return;	
					}

					m_objSDK.IncreaseSSCWith1();
					
					m_objSDK.DataReceive -= new EventHandler(m_vReadData);
					m_objSDK.DataReceive += new EventHandler(m_vReadData);
					
					
					if (m_objSDK.PassportType == 0)
					{
						m_objSDK.ISO14443A_APDU(m_objSDK.ReadData1());
						
					}
					else
					{
						m_objSDK.ISO14443B_APDU(m_objSDK.ReadData1());
					}

				}
			}
		}
		
		/// <summary>
		/// Copies the last response text into the host box when the panel is shown, so text
		/// produced before the panel was shown is not lost.
		/// </summary>
		private void frmEPassport_DGSOD_Shown(object sender, EventArgs e)
		{
			if (m_txtResponse == null) return;
			m_txtResponse.Text = m_strResponse;
		}
		
		/// <summary>
		/// Detaching from the parent unhooks the handlers of all three stages. The try block absorbs
		/// a NullReferenceException when m_objSDK was never set.
		/// </summary>
		private void frmEPassport_DGSOD_ParentChanged(object sender, EventArgs e)
		{
			try
			{
				m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
				m_objSDK.DataReceive -= new EventHandler(m_vReadData);
				m_objSDK.DataReceive -= new EventHandler(m_vReadData2);
			}
			catch (Exception ex)
			{
				
			}	
		}

		/// <summary>
		/// Opens a modal frmInformation titled with the toolbar label and disposes it once the
		/// dialog closes. The button starts hidden.
		/// </summary>
		private void btnInformation_Click(object sender, EventArgs e)
		{
			frmInformation objfrmInformation = new frmInformation();
			
			objfrmInformation.g_strCommandName = labCommand.Text;
			string strContent = "Follow the ISO14443A standard command to get card UID.";
			objfrmInformation.g_strContent = strContent;
			objfrmInformation.ShowDialog();
			objfrmInformation.Dispose();
		}
		
		public frmConfigCommand m_frmConfigCommand = null;
		
		/// <summary>
		/// Builds a Type A Get UID frame with bStopOutput set to true only for the duration of that
		/// call, then passes m_objSDK.Package to m_frmConfigCommand. The button starts hidden, and
		/// both m_objSDK and m_frmConfigCommand must be set before it is used.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			m_objSDK.bStopOutput = true;
			
			m_objSDK.ISO14443A_GetUID();
			
			m_objSDK.bStopOutput = false;
			
			m_frmConfigCommand.AddCommand("ISO14443A → Standard → Get UID",m_objSDK.Package);
		}
		
		
		
		/// <summary>
		/// Maps a data group's leading tag byte to a label; for example, 0x6D gives
		/// "EF.DG13(Optional Detail)". Any byte not listed returns an empty string.
		/// </summary>
		string DGFileName(byte byNumber)
		{
			string strName = "" ;
			switch (byNumber)
			{
				case 0x61:
					strName = "EF.DG1(MRZ)";
					break;
				case 0x75:
					strName = "EF.DG2(Face)";
					break;
				case 0x63:
					strName = "EF.DG3(Finger)";
					break;
				case 0x76:
					strName = "EF.DG4(Eyes)";
					break;
				case 0x65:
					strName = "EF.DG5(Displayed Portrait)";					
					break;
				case 0x66:
					strName = "EF.DG6(Reserved for Future Use)";
					break;
				case 0x67:
					strName = "EF.DG7(Displayed Signature or Usual Mark)";
					break;
				case 0x68:
					strName = "EF.DG8(Data Feature)";
					break;
				case 0x69:
					strName = "EF.DG9(Structure Feature)";
					break;
				case 0x6A:
					strName = "EF.DG10(Substance Feature)";
					break;
				case 0x6B:
					strName = "EF.DG11(Additional Personal Detail)";
					break;
				case 0x6C:
					strName = "EF.DG12(Additional Document Detail)";
					break;
				case 0x6D:
					strName = "EF.DG13(Optional Detail)";					
					break;
				case 0x6E:
					strName = "EF.DG14(Reserved for Future Use)";
					break;
				case 0x6F:
					strName = "EF.DG15(Active Authentication Public Key Info)";
					break;
				case 0x70:
					strName = "EF.DG16(Person(s) to Notify)";
					break;
			}
			return strName;
		}

		
		string AnalyzeEFDG13(byte[] byData)
		{
			string strMsg = Environment.NewLine;
			// Tag 0x6D is the only one recognised here; the length shown is the byte after the
			// tag, or the one or two bytes after 81 or 82 for more than 127 bytes.
			strMsg += "File Type:" +  ((byData[0] == 0x6D)? "Optional Details" : "Unknow");
			strMsg += "(" + byData[0].ToString("X2") + ")" + Environment.NewLine ;
			// Example: 6D 82 01 2C gives (0x01 << 8) | 0x2C = 300, and 6D 81 C8 gives 200. The
			// array needs at least 2, 3 or 4 bytes for the short, 81 and 82 forms.
			strMsg += "All Data Length:" + (byData[1] == 0x81 ? byData[2] : byData[1] == 0x82 ? (byData[2] << 8) | byData[3] : byData[1]).ToString() + Environment.NewLine;
			return strMsg;
		}


        /// <summary>
        /// Result of m_strGetTagsName: a display label plus the bHexFormat flag, both set per tag.
        /// </summary>
        private class cls_TagStruture
        {
            public string strName;
            public bool bHexFormat;
        }

        /// <summary>
        /// Looks up a two-byte tag written as four uppercase hex digits, such as "5F2B". The switch
        /// is case-sensitive, so a lowercase or unlisted tag falls to the default of "Unknow" with
        /// bHexFormat true. Each call returns a new object.
        /// </summary>
        cls_TagStruture m_strGetTagsName(string strFileNumber)
        {
            cls_TagStruture stTagStructure = new cls_TagStruture();
            switch (strFileNumber)
            {
                case "5F0F":
                    stTagStructure.strName = "Other name formatted";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F10":
                    stTagStructure.strName = "Personal Number";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F2B":
                    stTagStructure.strName = "Birthday";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F11":
                    stTagStructure.strName = "Place Of Birth";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F42":
                    stTagStructure.strName = "Permanent address";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F12":
                    stTagStructure.strName = "Telephone";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F13":
                    stTagStructure.strName = "Profession";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F14":
                    stTagStructure.strName = "Title";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F15":
                    stTagStructure.strName = "Personal summary";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F16":
                    stTagStructure.strName = "Proof of citizenship";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F17":
                    stTagStructure.strName = "Other valid TD numbers";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F18":
                    stTagStructure.strName = "Custody information";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F19":
                    stTagStructure.strName = "Issuing authority";
                    stTagStructure.bHexFormat = false;
                    break;
                case "5F26":
                    stTagStructure.strName = "Date of issue";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F1A":
                    stTagStructure.strName = "Name of other person formatted";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F1B":
                    stTagStructure.strName = "Endorsements, observations";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F1C":
                    stTagStructure.strName = "Tax/Exit requirements";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F1D":
                    stTagStructure.strName = "Image of front of document";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F1E":
                    stTagStructure.strName = "Image of rear of document";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F55":
                    stTagStructure.strName = "Date and time of document personalization";
                    stTagStructure.bHexFormat = true;
                    break;
                case "5F56":
                    stTagStructure.strName = "Serial number of personalization system";
                    stTagStructure.bHexFormat = true;
                    break;
                default:
                    stTagStructure.strName = "Unknow";
                    stTagStructure.bHexFormat = true;
                    break;
            }
            
            return stTagStructure;
        }
	}
}
