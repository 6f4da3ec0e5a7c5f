/*
 * Lets an embedded form send a Desfire Get File Settings command for the file number chosen in
 * nmFileNo, then shows the reader's reply as text. The send button subscribes m_objSDK_DataReceive
 * to the SDK's DataReceive event, clears the output and calls Desfire_GetFileSetting. The handler
 * unsubscribes itself on the first reply, checks the frame length, then decodes the status, file
 * type, access rights and type-specific fields into m_strResponse and m_txtResponse. The host must
 * assign m_objSDK and m_txtResponse before the form is used, and m_strResponse is kept so Shown
 * can display it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ObvaRa;

namespace TelvaRia
{
	public class frmDesfire_GetFileSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnSendCommmand;
		private System.Windows.Forms.ToolStripLabel labCommand;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		public  ObvaRa.cls_MP_SDK m_objSDK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStripButton btnInformation;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown nmFileNo;

		public RichTextBox m_txtResponse;

		private string m_strResponse = "";
		public	frmDesfire_GetFileSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With TopLevel false the form can be added as a child control inside another
			// container.
			TopLevel = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesfire_GetFileSettings));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.labCommand = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSendCommmand = new System.Windows.Forms.ToolStripButton();
			this.btnInformation = new System.Windows.Forms.ToolStripButton();
			this.label2 = new System.Windows.Forms.Label();
			this.nmFileNo = new System.Windows.Forms.NumericUpDown();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmFileNo)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labCommand,
            this.toolStripSeparator1,
            this.btnSendCommmand,
            this.btnInformation});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(545, 39);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// labCommand
			// 
			this.labCommand.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labCommand.Name = "labCommand";
			this.labCommand.Size = new System.Drawing.Size(357, 36);
			this.labCommand.Text = "ISO14443A → Mifare Desfire EV1 → Get File Settings";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
			// 
			// btnSendCommmand
			// 
			this.btnSendCommmand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSendCommmand.Image = ((System.Drawing.Image)(resources.GetObject("btnSendCommmand.Image")));
			this.btnSendCommmand.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSendCommmand.Name = "btnSendCommmand";
			this.btnSendCommmand.Size = new System.Drawing.Size(36, 36);
			this.btnSendCommmand.Text = "Send Command";
			this.btnSendCommmand.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSendCommmand.Click += new System.EventHandler(this.btnSendCommmand_Click);
			// 
			// btnInformation
			// 
			this.btnInformation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnInformation.Image = ((System.Drawing.Image)(resources.GetObject("btnInformation.Image")));
			this.btnInformation.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnInformation.Name = "btnInformation";
			this.btnInformation.Size = new System.Drawing.Size(36, 36);
			this.btnInformation.Text = "Information";
			this.btnInformation.Click += new System.EventHandler(this.btnInformation_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 14);
			this.label2.TabIndex = 3;
			this.label2.Text = "File No.";
			// 
			// nmFileNo
			// 
			this.nmFileNo.Location = new System.Drawing.Point(81, 48);
			this.nmFileNo.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.nmFileNo.Name = "nmFileNo";
			this.nmFileNo.Size = new System.Drawing.Size(58, 22);
			this.nmFileNo.TabIndex = 2;
			this.nmFileNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// frmDesfire_GetFileSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.LightGreen;
			this.ClientSize = new System.Drawing.Size(544, 310);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.nmFileNo);
			this.Controls.Add(this.toolStrip1);
			this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmDesfire_GetFileSettings";
			this.Text = "frmISO14443A_GetUID";
			this.Load += new System.EventHandler(this.frmDesfire_GetFileSettings_Load);
			this.Shown += new System.EventHandler(this.frmDesfire_GetFileSettings_Shown);
			this.ParentChanged += new System.EventHandler(this.frmDesfire_GetFileSettings_ParentChanged);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmFileNo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion

		/// <summary>
		/// Returns the text of the last decoded reply, or an empty string before any reply arrives.
		/// </summary>
		public string strResponse
		{
			get
			{
				return m_strResponse;
			}
		}

		private void m_objSDK_DataReceive(object sender, System.EventArgs e)
		{
			int iFileSize=0;
			// Unsubscribing first means each send is answered by one handled reply.
			m_objSDK.DataReceive-= new EventHandler(m_objSDK_DataReceive);
			byte[] g_response=m_objSDK.RxData;
			if (g_response==null)
				return;
			int iRxLen=m_objSDK.RxData.Length;
			// Byte 2 is the length field, and the frame must be that value plus 4 bytes long; for
			// example, 0x0A requires 14 bytes. A frame with any other length is ignored and the
			// displayed text stays as it was.
			if (g_response[2]+4!=iRxLen)
				return;
			m_strResponse = "";
			m_strResponse+= "Response Time:"+System.DateTime.Now.ToString("HH:mm:ss.fff")+Environment.NewLine;

			//OP Status Byte
			if (!(g_response[5]==0x01))
			{     
				// Byte 5 is the operation status, and any value other than 0x01 is shown as an
				// error with the name the SDK gives it.
				m_strResponse+= "Response Error:"+g_response[5].ToString("X2");
				m_strResponse+= m_objSDK.GetReaderErrorName(g_response[5]);

				if (g_response[5]==0xDF)
				{
					// Status 0xDF carries a Desfire-level error code in byte 6, which is appended
					// on its own line.
					m_strResponse = this.m_strResponse+Environment.NewLine+"Desfire Error:"+g_response[6].ToString("X2")+m_objSDK.GetDesfireErrorName(g_response[6]);
				}
				m_txtResponse.Text=m_strResponse;
				return;
			}
			else if (g_response[5]==0x01)
			{
				m_strResponse+= "Response OK"+Environment.NewLine;
				// Byte 6 is the file type; an unknown type adds no type line, but the access
				// rights are still printed.
				switch (g_response[6])
				{
					case 0x00:
						m_strResponse+="File Type:Standard Data File" + Environment.NewLine;
						// The communication mode in byte 12 is read only when the length field is
						// 0x0A, and mode values other than 0x00, 0x01 and 0x03 print nothing.
						if (g_response[2]==0x0A)
						{
							switch (g_response[12])
							{
								case 0x00:
									m_strResponse+="Mode:Plain"+Environment.NewLine;
									break;
								case 0x01:
									m_strResponse+="Mode:Plain+MACing"+Environment.NewLine;
									break;
								case 0x03:
									m_strResponse+="Mode:Fully Enciphered"+Environment.NewLine;
									break;
							}
						}
					
						break;
					case 0x01:
						m_strResponse+="File Type:Backup Data File" + Environment.NewLine;
						break;
					case 0x02:
						m_strResponse+="File Type:Value File" + Environment.NewLine;
						break;
					case 0x03:
						m_strResponse+="File Type:Linear Record File" + Environment.NewLine;
						break;
					case 0x04:
						m_strResponse+="File Type:Cyclic Record File" + Environment.NewLine;
						break;
				}
				// Byte 8 holds the read right in its high nibble and the write right in its low
				// nibble; for example, 0xE0 gives read 14 and write 0.
				int wr=g_response[8]&0x0F;
				int rd=(g_response[8]&0xF0)>>4;
				m_strResponse+="Read Access:"+rd.ToString()+Environment.NewLine;
				m_strResponse+="Write Access:"+wr.ToString()+Environment.NewLine;
				// Byte 7 holds the read/write right in its high nibble and the change right in its
				// low nibble.
				int change=g_response[7]&0x0F;
				int rdwr=(g_response[7]&0xF0)>>4;
				m_strResponse+="Read/Write Access:"+rdwr.ToString()+Environment.NewLine;
				m_strResponse+="Change Access:"+change.ToString()+Environment.NewLine;


				switch (g_response[6])
				{
					case 0x00: //Standard Data File
					case 0x01: //Backup Data File
						// Bytes 9 to 11 form a little-endian 3-byte size, so 0x20, 0x00, 0x00
						// gives 32.
						iFileSize+=g_response[11];
						iFileSize<<=8;
						iFileSize+=g_response[10];
						iFileSize<<=8;
						iFileSize+=g_response[9];
						m_strResponse+="File Size:"+iFileSize.ToString()+Environment.NewLine;
						break;
					case 0x02: //Value


						// Each limit and the value are 4-byte little-endian numbers that fill a
						// 32-bit int, so a top byte of 0x80 or more yields a negative number; FF
						// FF FF FF gives -1.
						int lowervalue=0;
						lowervalue+=g_response[12];
						lowervalue<<=8;
						lowervalue+=g_response[11];
						lowervalue<<=8;
						lowervalue+=g_response[10];
						lowervalue<<=8;
						lowervalue+=g_response[9];
						m_strResponse+="Lower Limit:"+lowervalue.ToString()+Environment.NewLine;

						int uppervalue=0;
						uppervalue+=g_response[16];
						uppervalue<<=8;
						uppervalue+=g_response[15];
						uppervalue<<=8;
						uppervalue+=g_response[14];
						uppervalue<<=8;
						uppervalue+=g_response[13];
						m_strResponse+="Upper Limit:"+uppervalue.ToString()+Environment.NewLine;

                        int value = 0;
						value+=g_response[20];
						value<<=8;
						value+=g_response[19];
						value<<=8;
						value+=g_response[18];
						value<<=8;
						value+=g_response[17];
						m_strResponse+="Value:"+value.ToString()+Environment.NewLine;
						// A nonzero byte 21 is shown as limited credit enabled.
						m_strResponse+="Limited Credit:"+(g_response[21]>0?"Enable":"Disable")+Environment.NewLine;

						break;
					case 0x03: //Linear Record File
					case 0x04: //Cyclic Record File
						// The record size is at bytes 9 to 11, the maximum count at 12 to 14 and
						// the current count at 15 to 17, each little-endian.
						int recordsize=0;
						recordsize+=g_response[11];
						recordsize<<=8;
						recordsize+=g_response[10];
						recordsize<<=8;
						recordsize+=g_response[9];
						m_strResponse+="Record Size:"+recordsize.ToString()+Environment.NewLine;

						int maxrecord=0;
						maxrecord+=g_response[14];
						maxrecord<<=8;
						maxrecord+=g_response[13];
						maxrecord<<=8;
						maxrecord+=g_response[12];
						m_strResponse+="Max Records:"+maxrecord.ToString()+Environment.NewLine;

						int currentrecord=0;
						currentrecord+=g_response[17];
						currentrecord<<=8;
						currentrecord+=g_response[16];
						currentrecord<<=8;
						currentrecord+=g_response[15];
						m_strResponse+="Current Record:"+currentrecord.ToString()+Environment.NewLine;
						break;

				}
			
				m_txtResponse.Text=m_strResponse;
			}
		}
		private void btnSendCommmand_Click(object sender, System.EventArgs e)
		{

			if (m_objSDK == null)
				return;

			// Removing before adding keeps at most one subscription, even if the button is pressed
			// again before a reply arrives.
			m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
			m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
			m_strResponse = "";
			m_txtResponse.Text="";
			// The file number is limited to 0 to 255 by the limits set on nmFileNo.
			m_objSDK.Desfire_GetFileSetting(GetFileNo());
			
		
		}

		private void frmDesfire_GetFileSettings_Shown(object sender, System.EventArgs e)
		{
			if (m_txtResponse == null)
				return;
			// Restores the last decoded text into the shared response box when the form is shown.
			m_txtResponse.Text = m_strResponse;
		}

		private void frmDesfire_GetFileSettings_ParentChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The empty catch absorbs the exception thrown when m_objSDK has not been
				// assigned.
				m_objSDK.DataReceive-= new EventHandler(m_objSDK_DataReceive);
			}
			catch
			{}
		}

		private void btnInformation_Click(object sender, System.EventArgs e)
		{
			// The information dialog is shown modally and disposed once it closes.
			frmInformation dlg = new frmInformation();

			dlg.g_strCommandName = labCommand.Text;
			string strContent="Get File Settings is the Mifare Desfire standard command.The detail reference the Mifare Desfire standard document.";
			dlg.g_strContent = strContent;
			dlg.ShowDialog();
			dlg.Dispose();
		}

		private void frmDesfire_GetFileSettings_Load(object sender, System.EventArgs e)
		{
		
		}

		public int GetFileNo()
		{
			return (int)nmFileNo.Value;
		}
	}
}
