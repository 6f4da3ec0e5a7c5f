/*
 * An embedded form (TopLevel is false) that writes hex data at a chosen offset through cls_SRTAG,
 * using the host's m_objSDK, and prints the reply to the host's m_txtResponse. The send button
 * parses the text box, hooks the reply handler and calls WriteData. The handler unhooks itself,
 * checks the frame length and then formats the status, any error code and any data bytes. The host
 * must set m_objSDK and m_txtResponse, and also m_frmConfigCommand for the Add button.
 */
using System;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    public partial class frmSRTAG_WriteData : Form
    {
        /// <summary>
        /// If this is null, sending does nothing; the reply handler also uses it to name reader
        /// errors.
        /// </summary>
        public cls_MP_SDK m_objSDK = null;
        public RichTextBox m_txtResponse = null;
        public frmConfigCommand m_frmConfigCommand = null;
        cls_SRTAG m_objSRTag = new cls_SRTAG();
        public frmSRTAG_WriteData()
        {
            InitializeComponent();

            this.TopLevel = false;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null)
                return;
            // Removing before adding keeps one subscription after repeated clicks.
            m_objSRTag.DataReceive -= m_objSDK_DataReceive;
            m_objSRTag.DataReceive += m_objSDK_DataReceive;
            m_strResponse = "";
            m_txtResponse.Text = "";
            m_objSRTag.g_objSDK = m_objSDK;
            // GetCommand also writes the cleaned hex text back into txtCommand.
            m_objSRTag.WriteData((int)nmOffset.Value, GetCommand());
        }

        private string m_strResponse = "";
        public string strResponse
        {
            get
            {
                return m_strResponse;
            }
        }
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSRTag.DataReceive -= m_objSDK_DataReceive;
            byte[] byarrRxData = m_objSRTag.RxData;
            if (byarrRxData == null) return;
            int iRxDataLen = m_objSRTag.RxData.Length;
            // Byte 2 holds the length of everything after the first four bytes; when byte 2 is 7,
            // the frame must be 11 bytes long, or it is ignored.
            if (byarrRxData[2] + 4 != iRxDataLen) return;

            m_strResponse = "";
            m_strResponse = m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;


            // Byte 5 is the reader status, and 0x01 means success; any other value is printed with
            // its name from the SDK.
            if (byarrRxData[5] != 0x01)
            {
                m_strResponse = m_strResponse + "Response Error:" + byarrRxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(byarrRxData[5]);
                m_txtResponse.Text = m_strResponse;
                return;
            }
            // The two bytes before the last must be 0x90 0x00; in an 11-byte frame these are
            // indices 8 and 9.
            if (byarrRxData[iRxDataLen - 3] != 0x90 || byarrRxData[iRxDataLen - 2] != 0x00)
            {
                m_strResponse = m_strResponse + "Response Fail" + Environment.NewLine;
                m_strResponse = m_strResponse + "Error Code:" + byarrRxData[iRxDataLen - 3].ToString("X2") + byarrRxData[iRxDataLen - 2].ToString("X2") + Environment.NewLine;
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (byarrRxData[5] == 0x01)
            {
                m_strResponse = m_strResponse + "Response OK" + Environment.NewLine;
                string strData = "";
                // Data bytes start at index 6 and number byte 2 minus 5; when byte 2 is 7, indices
                // 6 and 7 are printed, and when it is 5, no Data line appears.
                for (int index = 0; index < (byarrRxData[2] - 3 - 2); index++)
                    strData += byarrRxData[index + 6].ToString("X2");
                if (strData != "")
                    m_strResponse = m_strResponse + "Data:" + strData + Environment.NewLine;
            }
            m_txtResponse.Text = m_strResponse;
        }
        private void frmSRTAG_WriteData_Shown(object sender, EventArgs e)
        {
            // Shows the last response again whenever the form is shown once more.
            if (m_txtResponse == null) return;
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// The handler is taken off the SRTAG commands' event, where Send put it.
        /// </summary>
        private void frmSRTAG_WriteData_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSRTag.DataReceive -= m_objSDK_DataReceive;
            }
            catch
            {

            }
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation objForm = new frmInformation();
            objForm.g_strCommandName = labCommand.Text;
            string strContent = "Follow the ISO14443A standard command to get card UID.";
            objForm.g_strContent = strContent;
            objForm.ShowDialog();
            objForm.Dispose();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // bStopOutput is set around ISO14443A_GetUID, and the resulting Package is added as a
            // configured command.
            m_objSDK.bStopOutput = true;
            m_objSDK.ISO14443A_GetUID();
            m_objSDK.bStopOutput = false;
            m_frmConfigCommand.AddCommand("ISO14443A → Standard → Get UID", m_objSDK.Package);
        }
        /// <summary>
        /// Strips spaces, commas and 0x/0X prefixes, then parses pairs of hex digits. It returns
        /// null if the text is empty, has an odd number of digits or a pair that is not hex.
        /// </summary>
        public byte[] GetCommand()
        {
            // Each clean-up step is stored back into the box; "0x12, 0xAB" becomes "12AB" and
            // yields { 0x12, 0xAB }.
            txtCommand.Text = txtCommand.Text.Replace(" ", "");
            txtCommand.Text = txtCommand.Text.Replace(",", "");
            txtCommand.Text = txtCommand.Text.Replace("0x", "");
            txtCommand.Text = txtCommand.Text.Replace("0X", "");
            if (txtCommand.Text == "" || (txtCommand.Text.Length % 2) != 0) return null;
            byte[] byssCommand = new byte[txtCommand.Text.Length / 2];
            try
            {
                for (int index = 0; index < txtCommand.Text.Length / 2; index++)
                {
                    byssCommand[index] = Convert.ToByte(txtCommand.Text.Substring(index * 2, 2), 16);
                }
            }
            catch
            {
                return null;
            }
            return byssCommand;
        }
    }



}
