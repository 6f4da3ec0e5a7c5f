/*
 * Three child forms, one per reader command, each send a command through a shared cls_MP_SDK and
 * write the reply into a RichTextBox owned by the hosting window. The host must assign m_objSDK
 * and m_txtResponse before Send is clicked, and also m_frmConfigCommand or m_objAuth where a form
 * uses them. Send subscribes the form's DataReceive handler, clears the output and calls one SDK
 * command method. The handler unsubscribes itself, checks the frame length and status byte, then
 * formats text into m_strResponse and m_txtResponse. Add buttons call the same SDK method with
 * bStopOutput set around the call, then pass m_objSDK.Package to m_frmConfigCommand.AddCommand.
 */
using ObvaRa;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace TelvaRia
{
	public partial class frmGeneral_LED : Form
	{
		private IContainer components = null;

		/// <summary>
		/// Last formatted reply; the Shown handler writes it back into the shared response box so a
		/// form shown again shows its own last result.
		/// </summary>
		private string m_strResponse = "";

		private ToolStrip toolStrip1;

		private ToolStripButton btnSendCommmand;

		private ToolStripLabel labCommand;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripButton btnInformation;

		public cls_MP_SDK m_objSDK;

		public RichTextBox m_txtResponse;

		private ComboBox cboLEDs;

		private RadioButton rbTurnOn;

		private RadioButton rbTurnOff;

		private ToolStripButton btnAdd;

		private CheckBox chkKeepState;

		public frmConfigCommand m_frmConfigCommand;

		public string strResponse
		{
			get
			{
				return m_strResponse;
			}
		}

		/// <summary>
		/// One-shot reply handler: it detaches itself before any check, so each Send handles at
		/// most one reply, and a frame that fails the checks is dropped with no further reply
		/// handled until the next Send.
		/// </summary>
		private void m_objSDK_DataReceive(object sender, EventArgs e)
		{
			m_objSDK.DataReceive -= m_objSDK_DataReceive;
			byte[] rxData = m_objSDK.RxData;
			if (rxData == null)
			{
				return;
			}
			// Byte 2 is taken as the length of the bytes after the four framing bytes; e.g.
			// rxData[2] = 3 requires a 7-byte frame, and any other length leaves the output
			// untouched.
			if (rxData[2] + 4 != m_objSDK.RxData.Length)
			{
				return;
			}
			m_strResponse = "";
			m_strResponse = m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
			// Byte 5 is the status: 1 means success, and any other value is shown in hex followed
			// by the name GetReaderErrorName returns for it.
			if (rxData[5] != 1)
			{
				m_strResponse = "Response Error:" + rxData[5].ToString("X2");
				m_strResponse += m_objSDK.GetReaderErrorName(rxData[5]);
				m_txtResponse.Text = m_strResponse;
			}
			else
			{
				if (rxData[5] == 1)
				{
					m_strResponse = m_strResponse + "Response OK" + Environment.NewLine;
				}
				m_txtResponse.Text = m_strResponse;
			}
		}

		public frmGeneral_LED()
		{
			InitializeComponent();
			// Non-top-level so the host can place the form inside another control like a panel.
			base.TopLevel = false;
		}

		private void btnSendCommmand_Click(object sender, EventArgs e)
		{
			if (m_objSDK != null)
			{
				// Removing before adding keeps exactly one subscription even if Send is clicked
				// several times before a reply arrives.
				m_objSDK.DataReceive -= m_objSDK_DataReceive;
				m_objSDK.DataReceive += m_objSDK_DataReceive;
				m_strResponse = "";
				m_txtResponse.Text = "";
				// The combo index is passed as the LED number, so LED1 is 0 and LED2 is 1; Load
				// selects index 0 so a selection exists at click time.
				if (!chkKeepState.Checked)
				{
					if (rbTurnOn.Checked)
					{
						m_objSDK.General_LED_Control((uint)cboLEDs.SelectedIndex, cls_MP_SDK.LED_State.TrunOn);
					}
					if (rbTurnOff.Checked)
					{
						m_objSDK.General_LED_Control((uint)cboLEDs.SelectedIndex, cls_MP_SDK.LED_State.TurnOff);
					}
				}
				else
				{
					if (rbTurnOn.Checked)
					{
						m_objSDK.General_LED_Init((uint)cboLEDs.SelectedIndex, cls_MP_SDK.LED_State.TrunOn);
					}
					if (rbTurnOff.Checked)
					{
						m_objSDK.General_LED_Init((uint)cboLEDs.SelectedIndex, cls_MP_SDK.LED_State.TurnOff);
					}
				}
			}
		}

		private void frmGeneral_LED_Shown(object sender, EventArgs e)
		{
			if (m_txtResponse != null)
			{
				m_txtResponse.Text = m_strResponse;
			}
		}

		/// <summary>
		/// Detaches the reply handler when the form is moved to or removed from a container; the
		/// empty catch absorbs the exception thrown when m_objSDK was never assigned.
		/// </summary>
		private void frmGeneral_LED_ParentChanged(object sender, EventArgs e)
		{
			try
			{
				m_objSDK.DataReceive -= m_objSDK_DataReceive;
			}
			catch
			{
			}
		}

		private void btnInformation_Click(object sender, EventArgs e)
		{
			// The dialog is modal, so Dispose runs only after the user closes it.
			frmInformation frmInformation = new frmInformation();
			frmInformation.g_strCommandName = labCommand.Text;
			frmInformation.g_strContent = "Control the LED state.";
			frmInformation.ShowDialog();
			frmInformation.Dispose();
		}

		private void frmGeneral_LED_Load(object sender, EventArgs e)
		{
			cboLEDs.SelectedIndex = 0;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// bStopOutput is raised only around the command call below and lowered before Package
			// is read.
			m_objSDK.bStopOutput = true;
			// As in Send, "keep state" stores General_LED_Init and otherwise General_LED_Control.
			if (rbTurnOn.Checked)
			{
				if (chkKeepState.Checked) m_objSDK.General_LED_Init((uint)cboLEDs.SelectedIndex, cls_MP_SDK.LED_State.TrunOn);
				else m_objSDK.General_LED_Control((uint)cboLEDs.SelectedIndex, cls_MP_SDK.LED_State.TrunOn);
			}
			if (rbTurnOff.Checked)
			{
				if (chkKeepState.Checked) m_objSDK.General_LED_Init((uint)cboLEDs.SelectedIndex, cls_MP_SDK.LED_State.TurnOff);
				else m_objSDK.General_LED_Control((uint)cboLEDs.SelectedIndex, cls_MP_SDK.LED_State.TurnOff);
			}
			m_objSDK.bStopOutput = false;
			// Package is read after the command call, so it reflects the frame built just above.
			m_frmConfigCommand.AddCommand("General → LED", m_objSDK.Package);
		}
	}
}
namespace TelvaRia
{
	public partial class frmGeneral_InitializeBeep : Form
	{
		private string m_strResponse = "";

		private IContainer components = null;

		private ToolStrip toolStrip1;

		private ToolStripButton btnSendCommmand;

		private ToolStripLabel labCommand;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripButton btnInformation;

		public cls_MP_SDK m_objSDK;

		public RichTextBox m_txtResponse;

		private RadioButton rbEnable;

		private RadioButton rbDisable;

		public string strResponse
		{
			get
			{
				return m_strResponse;
			}
		}

		/// <summary>
		/// Same one-shot, length-checked reply handling as the LED form.
		/// </summary>
		private void m_objSDK_DataReceive(object sender, EventArgs e)
		{
			m_objSDK.DataReceive -= m_objSDK_DataReceive;
			byte[] rxData = m_objSDK.RxData;
			if (rxData == null)
			{
				return;
			}
			if (rxData[2] + 4 != m_objSDK.RxData.Length)
			{
				return;
			}
			m_strResponse = "";
			m_strResponse = m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
			if (rxData[5] != 1)
			{
				m_strResponse = "Response Error:" + rxData[5].ToString("X2");
				m_strResponse += m_objSDK.GetReaderErrorName(rxData[5]);
				m_txtResponse.Text = m_strResponse;
			}
			else
			{
				if (rxData[5] == 1)
				{
					m_strResponse = m_strResponse + "Response OK" + Environment.NewLine;
				}
				m_txtResponse.Text = m_strResponse;
			}
		}

		public frmGeneral_InitializeBeep()
		{
			InitializeComponent();
			base.TopLevel = false;
		}

		private void btnSendCommmand_Click(object sender, EventArgs e)
		{
			if (m_objSDK != null)
			{
				m_objSDK.DataReceive -= m_objSDK_DataReceive;
				m_objSDK.DataReceive += m_objSDK_DataReceive;
				m_strResponse = "";
				m_txtResponse.Text = "";
				// rbEnable starts checked and the two buttons form one radio group, so exactly one
				// of these calls runs.
				if (rbEnable.Checked)
				{
					m_objSDK.General_InitializeBeep(cls_MP_SDK.InitializeBeep.Enable);
				}
				if (rbDisable.Checked)
				{
					m_objSDK.General_InitializeBeep(cls_MP_SDK.InitializeBeep.Disable);
				}
			}
		}

		private void frmGeneral_InitializeBeep_Shown(object sender, EventArgs e)
		{
			if (m_txtResponse != null)
			{
				m_txtResponse.Text = m_strResponse;
			}
		}

		/// <summary>
		/// Same handler detach as the LED form, with the same empty catch when m_objSDK is unset.
		/// </summary>
		private void frmGeneral_InitializeBeep_ParentChanged(object sender, EventArgs e)
		{
			try
			{
				m_objSDK.DataReceive -= m_objSDK_DataReceive;
			}
			catch
			{
			}
		}

		private void btnInformation_Click(object sender, EventArgs e)
		{
			frmInformation frmInformation = new frmInformation();
			frmInformation.g_strCommandName = labCommand.Text;
			frmInformation.g_strContent = "Config the initialize beep state." + Environment.NewLine;
			frmInformation.ShowDialog();
			frmInformation.Dispose();
		}
	}
}
namespace TelvaRia
{
	public partial class frmEPassport_GetMRZ : Form
	{
		private IContainer components = null;

		private string m_strResponse = "";

		private ToolStrip toolStrip1;

		private ToolStripButton btnSendCommmand;

		private ToolStripLabel labCommand;

		private Label label1;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripButton btnInformation;

		private ToolStripButton btnAdd;

		public cls_MP_SDK m_objSDK;

		public RichTextBox m_txtResponse;

		public frmConfigCommand m_frmConfigCommand;

		public frmEPassport_Auth m_objAuth;

		public string strResponse
		{
			get
			{
				return m_strResponse;
			}
		}

		private void m_objSDK_DataReceive(object sender, EventArgs e)
		{
			m_objSDK.DataReceive -= m_objSDK_DataReceive;
			byte[] rxData = m_objSDK.RxData;
			if (rxData == null)
			{
				return;
			}
			if (rxData[2] + 4 != m_objSDK.RxData.Length)
			{
				return;
			}
			m_strResponse = "";
			m_strResponse = m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
			if (rxData[5] != 1)
			{
				m_strResponse = m_strResponse + "Response Error:" + rxData[5].ToString("X2");
				m_strResponse += m_objSDK.GetReaderErrorName(rxData[5]);
				m_txtResponse.Text = m_strResponse;
				// Returning here keeps the error text from being extended with OK output below.
				return;
			}
			if (rxData[5] == 1)
			{
				m_strResponse = m_strResponse + "Response OK" + Environment.NewLine;
				string strMRZ = "";
				// Reads rxData[2] - 3 bytes from index 6 and drops carriage returns (13); e.g.
				// rxData[2] = 91 gives a 95-byte frame and reads indexes 6 to 93, leaving the last
				// byte unread.
				for (int i = 0; i < rxData[2] - 3; i++)
				{
					if (rxData[i + 6] != 13)
					{
						strMRZ += (char)rxData[i + 6];
					}
				}
				// Any length other than 88 is printed as one block and m_objAuth is left
				// unchanged.
				if (strMRZ.Length != 88)
				{
					m_strResponse = m_strResponse + "MRZ:" + Environment.NewLine + strMRZ + Environment.NewLine;
				}
				else
				{
					m_strResponse = m_strResponse + "MRZ:" + Environment.NewLine;
					m_strResponse = m_strResponse + strMRZ.Substring(0, 44) + Environment.NewLine;
					m_strResponse = m_strResponse + strMRZ.Substring(44, 44) + Environment.NewLine;
					// The second 44-character line follows the ICAO 9303 TD3 layout: document
					// number at 0 to 8, birth date YYMMDD at 13 to 18 and expiry date YYMMDD at 21
					// to 26.
					string strLine2 = strMRZ.Substring(44, 44);
					m_objAuth.txtPassportNo.Text = strLine2.Substring(0, 9);
					// Two-digit years get a "00" prefix to fill a four-character field, so "85"
					// becomes "0085".
					m_objAuth.txtBirthYear.Text = "00" + strLine2.Substring(13, 2);
					m_objAuth.txtBirthMonth.Text = strLine2.Substring(15, 2);
					m_objAuth.txtBirthDay.Text = strLine2.Substring(17, 2);
					m_objAuth.txtExpiryYear.Text = "00" + strLine2.Substring(21, 2);
					m_objAuth.txtExpiryMonth.Text = strLine2.Substring(23, 2);
					m_objAuth.txtExpiryDay.Text = strLine2.Substring(25, 2);
				}
			}
			m_txtResponse.Text = m_strResponse;
		}

		public frmEPassport_GetMRZ()
		{
			InitializeComponent();
			// Hosted as a child control, as with the other two forms.
			base.TopLevel = false;
		}

		private void btnSendCommmand_Click(object sender, EventArgs e)
		{
			if (m_objSDK != null)
			{
				m_objSDK.DataReceive -= m_objSDK_DataReceive;
				m_objSDK.DataReceive += m_objSDK_DataReceive;
				m_strResponse = "";
				m_txtResponse.Text = "";
				// The reply is handled in m_objSDK_DataReceive, not here.
				m_objSDK.EPassport_GetMRZ();
			}
		}

		private void frmEPassport_GetMRZ_Shown(object sender, EventArgs e)
		{
			if (m_txtResponse != null)
			{
				m_txtResponse.Text = m_strResponse;
			}
		}

		private void frmEPassport_GetMRZ_ParentChanged(object sender, EventArgs e)
		{
			try
			{
				m_objSDK.DataReceive -= m_objSDK_DataReceive;
			}
			catch
			{
			}
		}

		private void btnInformation_Click(object sender, EventArgs e)
		{
			frmInformation frmInformation = new frmInformation();
			frmInformation.g_strCommandName = labCommand.Text;
			frmInformation.g_strContent = "Follow the 9303 standard command to get card MRZ.";
			frmInformation.ShowDialog();
			frmInformation.Dispose();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			m_objSDK.bStopOutput = true;
			m_objSDK.ISO14443A_GetUID();
			m_objSDK.bStopOutput = false;
			// Package is taken after the command call so it holds the frame that call built.
			m_frmConfigCommand.AddCommand("ISO14443A → Standard → Get UID", m_objSDK.Package);
		}
	}
}
