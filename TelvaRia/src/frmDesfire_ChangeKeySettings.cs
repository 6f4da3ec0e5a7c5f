/*
 * Builds a Desfire change key settings command from an access number (0 to 13) and four checkbox
 * flags, sends it through the shared SDK object, and writes the reply into a RichTextBox supplied
 * by the host. The send click subscribes the reply handler once; on the next reply the handler
 * unhooks itself, checks the frame length and formats the status text. m_strResponse keeps the
 * last text so that Shown can show it again, and any parent change drops the subscription.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Imaging;

using System.Security.Cryptography;				//--加解密庫 --//
using System.Security.Cryptography.X509Certificates;

using System.Text;								//--為了使用 ASCII --//

using ObvaRa;

namespace TelvaRia
{
	/// <summary>
	/// Panel shown inside a host window that sends a key settings change built from an access
	/// number and four permission flags.
	/// </summary>
	public class frmDesfire_ChangeKeySettings : Form
	{
		private ToolStrip toolStrip1;
		private ToolStripButton btnSendCommmand;
		private ToolStripLabel labCommand;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton btnInformation;
		private CheckBox chkCondition4;
		private CheckBox chkCondition3;
		private CheckBox chkCondition2;
		private CheckBox chkCondition1;
		private NumericUpDown nmAccess;
		private Label label4;
		
		/// <summary>
		/// Both are set by the host; sending returns early only when m_objSDK is null, while
		/// m_txtResponse is written without a check everywhere except Shown.
		/// </summary>
		public cls_MP_SDK m_objSDK = null;
		public RichTextBox m_txtResponse = null;
		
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDesfire_ChangeKeySettings));
			this.toolStrip1 = new ToolStrip();
			this.labCommand = new ToolStripLabel();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.btnSendCommmand = new ToolStripButton();
			this.btnInformation = new ToolStripButton();
			this.chkCondition4 = new CheckBox();
			this.chkCondition3 = new CheckBox();
			this.chkCondition2 = new CheckBox();
			this.chkCondition1 = new CheckBox();
			this.nmAccess = new NumericUpDown();
			this.label4 = new Label();
			this.toolStrip1.SuspendLayout();
			((ISupportInitialize)(this.nmAccess)).BeginInit();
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
			this.labCommand.Size = new Size(371, 36);
			this.labCommand.Text = "ISO14443A → Mifare Desfire EV1 → Change Key Settings";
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
			// chkCondition4
			// 
			this.chkCondition4.AutoSize = true;
			this.chkCondition4.Checked = true;
			this.chkCondition4.CheckState = CheckState.Checked;
			this.chkCondition4.Location = new Point(15, 158);
			this.chkCondition4.Name = "chkCondition4";
			this.chkCondition4.Size = new Size(187, 18);
			this.chkCondition4.TabIndex = 21;
			this.chkCondition4.Text = "Allow master key change";
			this.chkCondition4.UseVisualStyleBackColor = true;
			// 
			// chkCondition3
			// 
			this.chkCondition3.Checked = true;
			this.chkCondition3.CheckState = CheckState.Checked;
			this.chkCondition3.Location = new Point(15, 128);
			this.chkCondition3.Name = "chkCondition3";
			this.chkCondition3.Size = new Size(378, 24);
			this.chkCondition3.TabIndex = 20;
			this.chkCondition3.Text = "Free directory list access without master key";
			this.chkCondition3.UseVisualStyleBackColor = true;
			// 
			// chkCondition2
			// 
			this.chkCondition2.Checked = true;
			this.chkCondition2.CheckState = CheckState.Checked;
			this.chkCondition2.Location = new Point(15, 104);
			this.chkCondition2.Name = "chkCondition2";
			this.chkCondition2.Size = new Size(258, 18);
			this.chkCondition2.TabIndex = 19;
			this.chkCondition2.Text = "Free Create/Delete without master key";
			this.chkCondition2.UseVisualStyleBackColor = true;
			// 
			// chkCondition1
			// 
			this.chkCondition1.Checked = true;
			this.chkCondition1.CheckState = CheckState.Checked;
			this.chkCondition1.Location = new Point(15, 80);
			this.chkCondition1.Name = "chkCondition1";
			this.chkCondition1.Size = new Size(194, 18);
			this.chkCondition1.TabIndex = 18;
			this.chkCondition1.Text = "Configuration changeable";
			this.chkCondition1.UseVisualStyleBackColor = true;
			// 
			// nmAccess
			// 
			this.nmAccess.Location = new Point(182, 50);
			this.nmAccess.Maximum = new decimal(new int[] {
									13,
									0,
									0,
									0});
			this.nmAccess.Name = "nmAccess";
			this.nmAccess.Size = new Size(44, 22);
			this.nmAccess.TabIndex = 17;
			this.nmAccess.TextAlign = HorizontalAlignment.Right;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(12, 52);
			this.label4.Name = "label4";
			this.label4.Size = new Size(168, 14);
			this.label4.TabIndex = 16;
			this.label4.Text = "Change Key Access Right";
			// 
			// frmDesfire_ChangeKeySettings
			// 
			this.AutoScaleDimensions = new SizeF(7F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = Color.LightGreen;
			this.ClientSize = new Size(544, 310);
			this.Controls.Add(this.chkCondition4);
			this.Controls.Add(this.chkCondition3);
			this.Controls.Add(this.chkCondition2);
			this.Controls.Add(this.chkCondition1);
			this.Controls.Add(this.nmAccess);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.toolStrip1);
			this.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "frmDesfire_ChangeKeySettings";
			this.Text = "frmISO14443A_GetUID";
			this.Load += new EventHandler(this.frmDesfire_ChangeKeySettings_Load);
			this.Shown += new EventHandler(this.frmDesfire_ChangeKeySettings_Shown);
			this.ParentChanged += new EventHandler(this.frmDesfire_ChangeKeySettings_ParentChanged);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((ISupportInitialize)(this.nmAccess)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		public string strResponse
		{
			get{return m_strResponse;}
		}
		private void m_objSDK_DataReceive(object sender, EventArgs e)
		{
			// Unhooking first means each send handles exactly one reply, even when the checks
			// below return early.
			m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
			
			byte[] byRxData = m_objSDK.RxData;
			if (byRxData == null) return;

			int iRxLen = m_objSDK.RxData.Length;
			// The frame length must equal byte 2 plus 4; for example, byte 2 = 0x05 requires 9
			// bytes. Any other frame is dropped with no output.
			if ((byRxData[2] + 4) != iRxLen) return;
			
			m_strResponse = "";
			m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
			// Byte 5 is the reader status, and 0x01 means success.
			if (byRxData[5] != 0x01)
			{
				m_strResponse += "Response Error:" + byRxData[5].ToString("X2");
				//--Get Error Name--//
				m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);
				// Status 0xDF means the card returned its own error code, which is in byte 6 and
				// is decoded separately.
				if (byRxData[5] == 0xDF)
				{
					m_strResponse += Environment.NewLine + "Desfire Error:" + byRxData[6].ToString("X2") + m_objSDK.GetDesfireErrorName(byRxData[6]);
				}
				
				m_txtResponse.Text = m_strResponse;
			}
			else
			{
				if (byRxData[5] == 0x01)
				{
					m_strResponse += "Response OK" + Environment.NewLine;
				}
				
				m_txtResponse.Text = m_strResponse;
			}
		}
		
		private IContainer components = null;
		/// <summary>
		/// Cleared on each send and filled by the reply handler; the strResponse property and Shown
		/// read it.
		/// </summary>
		private string m_strResponse = "";
		
		private void btnSendCommmand_Click(object sender, EventArgs e)
		{
			if (m_objSDK == null) return;
			
			// The handler is removed before being added so that it is subscribed once and runs
			// once per reply.
			m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
			m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
			m_strResponse = "";
			
			// The old reply is cleared before sending, so an empty box means no valid reply has
			// arrived yet.
			m_txtResponse.Text = "";
			// Each flag is 1 when its box is checked and 0 otherwise, and is cast to
			// cls_MP_SDK.Condition. The argument order is condition 1 to 4, in the order of the
			// checkboxes from top to bottom.
			m_objSDK.Desfire_ChangeKeySettings(GetChangeKeyAccess(),(cls_MP_SDK.Condition)GetCondition1(),(cls_MP_SDK.Condition)GetCondition2(),(cls_MP_SDK.Condition)GetCondition3(),(cls_MP_SDK.Condition)GetCondition4());
		}
		
		private void frmDesfire_ChangeKeySettings_Shown(object sender, EventArgs e)
		{
			if (m_txtResponse == null) return;
			m_txtResponse.Text = m_strResponse;
		}
		
		private void frmDesfire_ChangeKeySettings_ParentChanged(object sender, EventArgs e)
		{
			try
			{
				// The try block absorbs the exception thrown when m_objSDK was never set.
				m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
			}
			catch (Exception ex)
			{
				
			}	
		}
		
		public frmDesfire_ChangeKeySettings()
		{
			InitializeComponent();
			// A form that is not top-level can be added to another window's controls and shown as
			// a panel.
			this.TopLevel = false;
		}

		private void btnInformation_Click(object sender, EventArgs e)
		{
			frmInformation objfrmInformation = new frmInformation();
			
			objfrmInformation.g_strCommandName = labCommand.Text;
			string strContent = "Change Key Settings is the Mifare Desfire standard command.The detail reference the Mifare Desfire standard document.";
			objfrmInformation.g_strContent = strContent;
			// A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
			// disposed here.
			objfrmInformation.ShowDialog();
			objfrmInformation.Dispose();
		}
		
		private void frmDesfire_ChangeKeySettings_Load(object sender, EventArgs e)
		{

		}
		
		public int GetChangeKeyAccess()
		{
			// The control has no decimal places and a range of 0 to 13, so the cast never loses a
			// fraction.
			return (int)nmAccess.Value;
		}
		public int GetCondition1()
		{
			// A checked box maps to 1 and an unchecked box to 0; the send handler casts this value
			// to cls_MP_SDK.Condition.
			return ((chkCondition1.Checked == true)? 1: 0);
		}
		public int GetCondition2()
		{
			return ((chkCondition2.Checked == true)? 1: 0);
		}
		public int GetCondition3()
		{
			return ((chkCondition3.Checked == true)? 1: 0);
		}
		public int GetCondition4()
		{
			return ((chkCondition4.Checked == true)? 1: 0);
		}
	}
}
