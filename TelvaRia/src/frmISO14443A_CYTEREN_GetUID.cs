/*
 * Embedded, borderless panel that runs a Get UID exchange through the shared SDK object and shows
 * the outcome in a response box supplied by its host. A send click attaches the first reply
 * handler and issues the UID request. Each reply handler then detaches itself, checks the reply
 * with Special_Result and, on success, attaches the next handler and issues the next command: UID,
 * RATS, a select APDU, then a one-byte APDU. The last step formats the UID into m_strResponse and
 * the box, and every end of the chain clears LockMessage. The send path expects the host to have
 * set m_txtResponse, and the remaining helpers convert between hex text and bytes or pull fields
 * out of card data by tag search.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class frmISO14443A_CYTEREN_GetUID : Form
    {
        /// <summary>
        /// Set by the host; when it is null the send button does nothing, and its DataReceive event
        /// drives every reply handler here.
        /// </summary>
        public ObvaRa.cls_MP_SDK m_objSDK;
        /// <summary>
        /// Last formatted result, kept so the text can be put back into the response box when the
        /// panel is shown again; exposed read-only through strResponse.
        /// </summary>
        private string m_strResponse = "";
        /// <summary>
        /// Response box supplied by the host; this form writes into it but does not create it.
        /// </summary>
        public RichTextBox m_txtResponse;
        public string strResponse
        {
            get { return m_strResponse; }
        }
        public frmISO14443A_CYTEREN_GetUID()
        {
            InitializeComponent();
            // TopLevel false lets the form be hosted as a child control inside another container.
            TopLevel = false;
        }
        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null) return;
            m_objSDK.DataReceive -= new System.EventHandler(After_ISO14443A_PayWave_GetUID);
            m_objSDK.DataReceive -= new System.EventHandler(After_ISO14443A_PayWave_RATS);
            m_objSDK.DataReceive -= new System.EventHandler(After_ISO14443A_PayWave_SelectFile1);
            m_objSDK.DataReceive -= new System.EventHandler(After_ISO14443A_PayWave_SelectFile2);
            // Removing the chain's handlers before adding the first keeps at most one subscription
            // from this form, so repeated clicks never run the chain twice for one reply.
            m_objSDK.DataReceive += new System.EventHandler(After_ISO14443A_PayWave_GetUID);
            // Both the cached text and the box are cleared before sending, so a failed chain never
            // leaves the previous UID on screen.
            m_strResponse = "";
            m_txtResponse.Text = "";
            this.m_objSDK.ISO14443A_GetUID();
        }
        /// <summary>
        /// Single-reply handler that detaches itself first so it runs once per subscription. The
        /// reply is used only when byte 2 plus 4 equals the array length, e.g. byte 2 = 7 needs 11
        /// bytes.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(m_objSDK_DataReceive);
            byte[] byRxData = m_objSDK.RxData;
            if (byRxData == null) return;
            int iRxDataLength = m_objSDK.RxData.Length;
            if (byRxData[2] + 4 != iRxDataLength) return;

            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            // Byte 5 is the status; anything other than 0x01 is reported as its hex code followed
            // directly by the SDK's error name, with no newline between them.
            if (byRxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + byRxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);
                m_txtResponse.Text = m_strResponse;
                return;
            }
            if (byRxData[5] == 0x01)
            {
                m_strResponse += "Response OK" + Environment.NewLine;
                string strUID = "";
                // The UID is byte 2 minus 3 bytes long from index 6: with byte 2 = 7 and 11 bytes,
                // bytes 6 to 9 are printed as eight hex digits and byte 10 is left out.
                for (int i = 0; i < byRxData[2] - 3; i++)
                    strUID += byRxData[6 + i].ToString("X2");
                m_strResponse += "UID:" + strUID + Environment.NewLine;

            }
            m_txtResponse.Text = m_strResponse;

        }

        private void frmISO14443A_CYTEREN_GetUID_Shown(object sender, EventArgs e)
        {
            // Returns while the host has not supplied the box; otherwise puts back the cached text
            // so returning to this panel shows the last result.
            if (m_txtResponse == null) return;
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Removing the form from its host detaches every reply handler, those of the chain's later
        /// steps too, so the SDK no longer writes into this panel. The catch covers a null
        /// m_objSDK when the form was never wired.
        /// </summary>
        private void frmISO14443A_CYTEREN_GetUID_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= new System.EventHandler(m_objSDK_DataReceive);
                m_objSDK.DataReceive -= new System.EventHandler(After_ISO14443A_PayWave_GetUID);
                m_objSDK.DataReceive -= new System.EventHandler(After_ISO14443A_PayWave_RATS);
                m_objSDK.DataReceive -= new System.EventHandler(After_ISO14443A_PayWave_SelectFile1);
                m_objSDK.DataReceive -= new System.EventHandler(After_ISO14443A_PayWave_SelectFile2);
            }
            catch
            {
            }
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            // The dialog gets the toolbar label as g_strCommandName and is disposed once
            // ShowDialog returns.
            frmInformation f = new frmInformation();
            f.g_strCommandName = labCommand.Text;
            string strContent = "Get the UID of GIGA-TMS card.";
            f.g_strContent = strContent;
            f.ShowDialog();
            f.Dispose();
        }
        /// <summary>
        /// Shared reply check for every chain step; returns true only when byte 5 is 0x01. A null
        /// RxData returns false and leaves the box untouched; an empty array clears both texts;
        /// 0xE0 becomes "No Response"; any other status becomes its hex code and error name.
        /// Failure text is also copied to m_strResponse so Shown can restore it.
        /// </summary>
        private bool Special_Result(RichTextBox txtResponse)
        {
            if (this.m_objSDK.RxData == null) return false;
            byte[] bytRxData = this.m_objSDK.RxData;
            txtResponse.Text = "";
            if (bytRxData.Length <= 0)
            {
                m_strResponse = "";
                txtResponse.Text = "";
                return false;
            }
            else if (bytRxData[5] == 0xe0)
            {
                txtResponse.Text = "No Response";
                m_strResponse = txtResponse.Text;
                return false;
            }
            else if (bytRxData[5] != 0x01)
            {
                txtResponse.Text = "Response Error:" + bytRxData[5].ToString("X2");
                txtResponse.Text += Environment.NewLine + m_objSDK.GetReaderErrorName(bytRxData[5]);
                m_strResponse = txtResponse.Text;
                return false;
            }
            return true;
        }
        private void After_ISO14443A_PayWave_GetUID(object sender, EventArgs e)
        {
            // Each step detaches itself before checking the reply, so a later reply never
            // re-enters a finished step; on failure LockMessage is cleared because no further
            // command follows.
            this.m_objSDK.DataReceive -= new System.EventHandler(this.After_ISO14443A_PayWave_GetUID);
            if (!Special_Result(m_txtResponse))
            {
                this.m_objSDK.LockMessage = false;
                return;
            }
            // The next handler is attached before the command goes out, so it is already listening
            // whenever that command's reply is raised.
            m_objSDK.DataReceive += new System.EventHandler(this.After_ISO14443A_PayWave_RATS);
            this.m_objSDK.ISO14443A_RATS();
        }
        private void After_ISO14443A_PayWave_RATS(object sender, EventArgs e)
        {
            // Built before the self-detach; its 26 hex digits give a 13-byte APDU, sent only if
            // the RATS reply passes.
            byte[] byCommand = HexStringToByteArray("00a4040008474947412D544D53");
            this.m_objSDK.DataReceive -= new System.EventHandler(this.After_ISO14443A_PayWave_RATS);
            if (!Special_Result(m_txtResponse))
            {
                this.m_objSDK.LockMessage = false;
                return;
            }
            m_objSDK.DataReceive += new System.EventHandler(this.After_ISO14443A_PayWave_SelectFile1);
            this.m_objSDK.ISO14443A_APDU(byCommand);
        }
        private void After_ISO14443A_PayWave_SelectFile1(object sender, EventArgs e)
        {
            // A one-byte APDU, {0x02}, sent only after the select reply passes.
            byte[] byCommand = HexStringToByteArray("02");
            this.m_objSDK.DataReceive -= new System.EventHandler(this.After_ISO14443A_PayWave_SelectFile1);
            if (!Special_Result(m_txtResponse))
            {
                this.m_objSDK.LockMessage = false;
                return;
            }
            m_objSDK.DataReceive += new System.EventHandler(this.After_ISO14443A_PayWave_SelectFile2);
            this.m_objSDK.ISO14443A_APDU(byCommand);
        }
        private void After_ISO14443A_PayWave_SelectFile2(object sender, EventArgs e)
        {
            this.m_objSDK.DataReceive -= new System.EventHandler(this.After_ISO14443A_PayWave_SelectFile2);
            if (!Special_Result(m_txtResponse))
            {
                this.m_objSDK.LockMessage = false;
                return;
            }
            // LockMessage is cleared on success as well, so every exit from the chain releases it.
            this.m_objSDK.LockMessage = false;
            m_vResult_ISO14443A_PayWave_GetUID();
        }
        /// <summary>
        /// Same ending as the final select step: clears LockMessage and formats the result from the
        /// current RxData.
        /// </summary>
        private void After_ISO14443A_PayWave_ReadData(object sender, EventArgs e)
        {
            this.m_objSDK.DataReceive -= new System.EventHandler(this.After_ISO14443A_PayWave_ReadData);
            if (!Special_Result(m_txtResponse))
            {
                this.m_objSDK.LockMessage = false;
                return;
            }
            this.m_objSDK.LockMessage = false;
            m_vResult_ISO14443A_PayWave_GetUID();
        }


        /// <summary>
        /// Reads two characters per byte as base 16, e.g. "02" gives {0x02}; an odd trailing
        /// character is ignored and non-hex text makes Convert.ToByte throw.
        /// </summary>
        private byte[] HexStringToByteArray(string strData)
        {
            byte[] temp = new byte[strData.Length / 2];
            for (int i = 0; i < strData.Length / 2; i++)
            {
                temp[i] = Convert.ToByte(strData.Substring(i * 2, 2), 16);
            }
            return temp;
        }

        /// <summary>
        /// Two uppercase hex digits per byte, e.g. {0x0A, 0xFF} gives "0AFF"; an empty array gives
        /// an empty string.
        /// </summary>
        private string ByteArrayToHexString(byte[] byData)
        {
            string temp = "";
            for (int i = 0; i < byData.Length; i++)
            {
                temp += byData[i].ToString("X2");
            }
            return temp;
        }
        /// <summary>
        /// Both callers run this only after Special_Result accepted the reply, so the 0x01 branch
        /// is the one taken there. It uses the same length byte and index 6 layout as the
        /// single-reply handler and tags the UID "(GIGA-TMS)". Only that branch writes to the box;
        /// the other branches set m_strResponse alone.
        /// </summary>
        private void m_vResult_ISO14443A_PayWave_GetUID()
        {
            byte[] bytRxData = this.m_objSDK.RxData;
            m_strResponse = "";

            if (bytRxData.Length <= 0)
            {
                m_strResponse = "";
            }
            else if (bytRxData[5] == 0xe0)
            {
                m_strResponse = "No Response";

            }
            else if (bytRxData[5] != 0x01)
            {
                m_strResponse = "Response Error:" + bytRxData[5].ToString("X2");
                m_strResponse += Environment.NewLine + m_objSDK.GetReaderErrorName(bytRxData[5]);
            }
            else if (bytRxData[5] == 0x01)
            {
                m_strResponse += "Response OK" + Environment.NewLine;
                string strUID = "";
                for (int i = 0; i < bytRxData[2] - 3; i++)
                    strUID += bytRxData[6 + i].ToString("X2");
                m_strResponse += "UID:" + strUID + "(GIGA-TMS)" + Environment.NewLine;
                m_txtResponse.Text = m_strResponse;
            }

        }
        /// <summary>
        /// Works on the hex text of the data, so every position is counted in hex digits. After the
        /// first "57", 4 digits are skipped and 16 taken as the card ID; the digits at 17 and 19
        /// past that start give year and month, printed as MM/YY. After "5F20", the next two digits
        /// are a byte count, e.g. "05" reads ten digits decoded as five ASCII characters.
        /// </summary>
        private string m_strJCB_Info(byte[] byData)
        {
            string strData = ByteArrayToHexString(byData);
            string strInfo = "";
            int iPos = strData.IndexOf("57");

            strInfo += "Card ID:" + strData.Substring(iPos + 4, 16) + Environment.NewLine;
            strInfo += "Expiry Date:" + strData.Substring(iPos + 4 + 19, 2) + "/" + strData.Substring(iPos + 4 + 17, 2) + "(MM/YY)" + Environment.NewLine;
            iPos = strData.IndexOf("5F20");
            int iLength = Convert.ToInt32(strData.Substring(iPos + 4, 2), 16);
            strInfo += "Name:" + Encoding.ASCII.GetString(HexStringToByteArray(strData.Substring(iPos + 6, iLength * 2))) + Environment.NewLine;
            return strInfo;
        }
        /// <summary>
        /// Same parsing as m_strJCB_Info, with the same offsets for the card ID, expiry and name.
        /// </summary>
        private string m_strVISA_Info(byte[] byData)
        {
            string strData = ByteArrayToHexString(byData);
            string strInfo = "";
            int iPos = strData.IndexOf("57");

            strInfo += "Card ID:" + strData.Substring(iPos + 4, 16) + Environment.NewLine;
            strInfo += "Expiry Date:" + strData.Substring(iPos + 4 + 19, 2) + "/" + strData.Substring(iPos + 4 + 17, 2) + "(MM/YY)" + Environment.NewLine;
            iPos = strData.IndexOf("5F20");
            int iLength = Convert.ToInt32(strData.Substring(iPos + 4, 2), 16);
            strInfo += "Name:" + Encoding.ASCII.GetString(HexStringToByteArray(strData.Substring(iPos + 6, iLength * 2))) + Environment.NewLine;
            return strInfo;
        }
        /// <summary>
        /// Positions are in hex digits. The card ID is 32 digits, 16 ASCII characters, starting 24
        /// digits after "9F63". From "9F6B", the digits at 25 and 23 give month and year, and 52
        /// digits, 26 bytes, starting 58 on are decoded as the name.
        /// </summary>
        private string m_strMaster_Info(byte[] byData)
        {
            string strData = ByteArrayToHexString(byData);
            string strInfo = "";
            int iPos = strData.IndexOf("9F63");
            strInfo += "Card ID:" + Encoding.ASCII.GetString(HexStringToByteArray(strData.Substring(iPos + 24, 32))) + Environment.NewLine;
            iPos = strData.IndexOf("9F6B");
            strInfo += "Expiry Date:" + strData.Substring(iPos + 25, 2) + "/" + strData.Substring(iPos + 23, 2) + "(MM/YY)" + Environment.NewLine;
            string strSumInfo = Encoding.ASCII.GetString(HexStringToByteArray(strData.Substring(iPos + 24 + 34, 52)));
            // Each '/'-separated part is followed by a space, e.g. "DOE/JOHN" becomes "DOE JOHN ".
            string[] st = strSumInfo.Split(new Char[] { '/' });
            string strInfoTemp = "";
            for (int i = 0; i < st.Length; i++)
                strInfoTemp += st[i] + " ";
            byte[] byTemp = HexStringToByteArray(strData.Substring(iPos + 24 + 34, 52));
            // The name is reported as Empty when none of the 26 bytes is an uppercase ASCII
            // letter, codes 65 to 90.
            int iCount = 0;
            for (int i = 0; i < byTemp.Length; i++)
            {
                if ((byTemp[i] >= 65) && (byTemp[i] <= 90))
                {
                    iCount++;
                }
            }
            if (iCount == 0)
            {
                strInfo += "Name:Empty" + Environment.NewLine;
            }
            else
            {
                strInfo += "Name:" + strInfoTemp + Environment.NewLine;
            }
            return strInfo;
        }

    }
}
