/*
 * Runs the DESFire Delete Application command from a form embedded in a host. The send button
 * reads a three-byte AID, attaches a one-shot reply handler to the SDK object and asks the SDK to
 * send the command. When DataReceive fires, the handler detaches itself, checks the frame and
 * writes either the reader or DESFire error or an OK line into m_txtResponse. m_objSDK is checked
 * for null but m_txtResponse is not, so the host is expected to set both. m_strResponse keeps the
 * last text so it can be shown again when the form reappears.
 */
using System;
using System.Windows.Forms;





namespace TelvaRia
{
    public partial class frmDesfire_DeleteApplication : Form
    {
        public ObvaRa.cls_MP_SDK m_objSDK = null;
        public RichTextBox m_txtResponse = null;

        private string m_strResponse = "";

        public frmDesfire_DeleteApplication()
        {
            InitializeComponent();
            // A form with TopLevel false can be added to another control's Controls collection,
            // which lets the host place it inside a container.
            this.TopLevel = false;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {

            if (m_objSDK == null) return;

            // Removing the handler before adding it keeps a single subscription however often the
            // button is pressed, so each reply is handled once.
            m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);
            m_objSDK.DataReceive += new System.EventHandler(this.m_objSDK_DataReceive);
            m_strResponse = "";
            m_txtResponse.Text = "";
            // An AID that is not hex deletes nothing.
            byte[] byAID = GetAID();
            if (byAID == null) return;
            m_objSDK.Desfire_DeleteApplication(byAID);
        }

        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // The handler detaches itself first, so it handles one reply per send.
            m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);
            byte[] byRxData = m_objSDK.RxData;
            if (byRxData == null) return;
            int iRxLen = m_objSDK.RxData.Length;

            // Byte 2 plus 4 must equal the whole frame length. For example, byRxData[2] = 3 needs
            // a 7-byte frame. A frame that fails this check is dropped, and because the handler is
            // already detached, nothing more is shown for this send.
            if ((byRxData[2] + 4) != iRxLen) return;
            m_strResponse = "";
            m_strResponse += "Response Time:" + System.DateTime.Now.ToString("HH:mm:ss.fff") + System.Environment.NewLine;

            // Byte 5 is the reader status, and 0x01 means success. Any other value is printed in
            // hex, followed by the name GetReaderErrorName gives it.
            if (byRxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + byRxData[5].ToString("X2");

                m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);

                // Status 0xDF carries a DESFire card status in byte 6, which is added on its own
                // line.
                if (byRxData[5] == 0xdf)
                    m_strResponse += System.Environment.NewLine + "Desfire Error:" + byRxData[6].ToString("X2") + m_objSDK.GetDesfireErrorName(byRxData[6]);
                m_txtResponse.Text = m_strResponse;
            }
            else
            {
                if (byRxData[5] == 0x01)
                {
                    m_strResponse += "Response OK" + System.Environment.NewLine;

                    string strTemp = "";
                    for (int iRun = 0; iRun < byRxData[2] - 0x03; iRun++)
                        strTemp += byRxData[iRun + 0x06].ToString("X2");
                }

                m_txtResponse.Text = m_strResponse;
            }
        }

        public string strResponse
        {
            get
            {
                return m_strResponse;
            }

        }

        private void frmDesfire_DeleteApplication_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null) return;
            // Puts the last stored result back into the response box when the form is shown again.
            m_txtResponse.Text = m_strResponse;
        }

        private void frmDesfire_DeleteApplication_ParentChanged(object sender, EventArgs e)
        {
            try
            {
				// The try also absorbs the exception raised when m_objSDK was never set.
				m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);
            }
            catch
            {
 
            }

        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frm = new frmInformation();
            frm.g_strCommandName = this.labCommand.Text;
            string strContent = "Delete Application is the Mifare Desfire standard command.The detail reference the Mifare Desfire standard document.";

            frm.g_strContent = strContent;
            // ShowDialog blocks until the dialog closes, after which it is disposed.
            frm.ShowDialog();
            frm.Dispose();
        }

        private void frmDesfire_DeleteApplication_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads a 3-byte AID from six hex digits. If the text is not exactly 6 characters long,
        /// the result is all zeros; if a pair is not hex, it is null.
        /// </summary>
        public byte[] GetAID()
        {
            byte[] byAID = new byte[3];

            if (txtAID.Text.Length != 6)
                return byAID;

            try
            {
                for (int iRun = 0; iRun < 3; iRun++)
                {
                    // Each pair of hex digits becomes one byte. For example, "A1B2C3" gives 0xA1,
                    // 0xB2, 0xC3.
                    byAID[iRun] = Convert.ToByte(txtAID.Text.Substring(iRun * 2, 2), 16);
                }
            }
            catch
            {
                return null;
            }
            return byAID;
        }
    }
}
