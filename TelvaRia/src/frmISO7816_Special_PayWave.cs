/*
 * Embedded form that reads a contactless payment card through a chain of reader replies, with each
 * step's DataReceive handler sending the next command. The click sends Get ATR, and the RATS step
 * then sends a select APDU. The next step selects again using seven bytes copied from that reply,
 * and the one after takes the card type text and sends a read-record APDU. Each handler
 * unsubscribes itself, checks the reply with Special_Result, and only on success subscribes the
 * next step before sending. LockMessage stays true from the click until the chain fails or
 * finishes. The final step writes the time, the card type, the fields parsed for that type and the
 * raw hex to m_strResponse and the host's RichTextBox.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class frmISO7816_Special_PayWave : Form
    {
        public ObvaRa.cls_MP_SDK m_objSDK;
        private string m_strResponse = "";

        /// <summary>
        /// Filled by the second select step and compared at the end with "MasterCard" and "VISA
        /// CREDIT" to choose a field parser.
        /// </summary>
        private string m_strPayWaveCardType = "";

        public string strResponse
        {
            get { return m_strResponse; }
        }

        public RichTextBox m_txtResponse;

        /// <summary>
        /// TopLevel false lets the host place this form inside one of its own controls.
        /// </summary>
        public frmISO7816_Special_PayWave()
        {
            InitializeComponent();
            TopLevel = false;
        }

        #region Event

        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);

            byte[] byRx;

            byRx = m_objSDK.RxData;

            if (byRx == null) return;

            int iLen;

            iLen = m_objSDK.RxData.Length;

            if ((byRx[2] + 4) != iLen) return;

            m_strResponse = "";
            m_strResponse = m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            if (byRx[5] != (byte)cls_ISO.ERR_CODE.MI_OK)
            {
                m_strResponse = m_strResponse + "Response Error:" + byRx[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(byRx[5]);

                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (byRx[5] == (byte)cls_ISO.ERR_CODE.MI_OK)
            {
                m_strResponse = m_strResponse + "Response OK" + Environment.NewLine;

                string strUID = "";

                for (int i = 0; i < byRx[2] - 3; i++)
                    strUID += byRx[i + 6].ToString("X2");

                m_strResponse = m_strResponse + "UID:" + strUID + Environment.NewLine;

            }

            m_txtResponse.Text = m_strResponse;

        }


        private void btnSendCommmand_Click(object sender, EventArgs e)
        {

            if (m_objSDK == null) return;

            // Removing before adding keeps exactly one subscription, the later steps' included, so
            // repeated clicks do not make the chain run twice per reply.
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile1);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile2);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_ReadData);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_RATS);
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_RATS);

            m_strResponse = "";
            m_txtResponse.Text = "";

            // The lock is held for the whole chain; every failure path and the final read set it
            // back to false.
            m_objSDK.LockMessage = true;

            m_objSDK.ISO7816_GetATR();

        }

        /// <summary>
        /// Puts the last reply back on show; m_txtResponse can still be null if the host has not
        /// set it.
        /// </summary>
        private void frmISO7816_Special_PayWave_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null) return;


            m_txtResponse.Text = m_strResponse;

        }

        private void frmISO7816_Special_PayWave_ParentChanged(object sender, EventArgs e)
        {
            // Every step's handler is removed and LockMessage, which a pending chain holds, is
            // released. Swallows exceptions, including the one thrown when m_objSDK is still null.
            try
            {
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_GetUID);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_RATS);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile1);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile2);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_ReadData);
                m_objSDK.LockMessage = false;

            }
            catch
            {

            }
        }

        #endregion

        #region toolStrip

        private void btnInformation_Click(object sender, EventArgs e)
        {
            const string c_strContent = "Get the Pay Wave/Pass card information.";

            frmInformation _frmInformation = new frmInformation();

            _frmInformation.g_strCommandName = labCommand.Text;
            _frmInformation.g_strContent = c_strContent;

            _frmInformation.ShowDialog();
            _frmInformation.Dispose();

        }

        #endregion

        #region Function
        /// <summary>
        /// Returns true only when the status byte at index 5 is MI_OK. On NAK it writes "No
        /// Response", and on any other code it writes the code and its reader error name, each to
        /// both the box and m_strResponse. An empty reply clears both, and a null RxData returns
        /// false with the box unchanged.
        /// </summary>
        private bool Special_Result(RichTextBox txtResponse)
        {
            if (m_objSDK.RxData == null) return false;

            byte[] byRx = m_objSDK.RxData;
            txtResponse.Text = "";

            if (byRx.Length > 0)
            {
                if (byRx[5] == (byte)cls_ISO.ERR_CODE.NAK)
                {
                    txtResponse.Text = "No Response";
                    m_strResponse = txtResponse.Text;
                    return false;
                }

                if (byRx[5] != (byte)cls_ISO.ERR_CODE.MI_OK)
                {
                    txtResponse.Text = "Response Error:" + byRx[5].ToString("X2");
                    txtResponse.Text = txtResponse.Text + Environment.NewLine + m_objSDK.GetReaderErrorName(byRx[5]);

                    m_strResponse = txtResponse.Text;
                    return false;
                }
            }
            else
            {
                m_strResponse = "";
                txtResponse.Text = "";
                return false;
            }

            return true;

        }
        /// <summary>
        /// Follows the same pattern as the other steps: on success it subscribes the RATS step and
        /// sends ISO14443B_ATTRIB.
        /// </summary>
        private void After_ISO14443A_PayWave_GetUID(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_GetUID);

            if (Special_Result(m_txtResponse) == false)
            {
                m_objSDK.LockMessage = false;
                return;
            }

            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_RATS);
            m_objSDK.ISO14443B_ATTRIB();

        }

        private void After_ISO14443A_PayWave_RATS(object sender, EventArgs e)
        {
            // The APDU comes from this hex text with "00" appended, giving one trailing byte.
            byte[] byAPDU = HexStringToByteArray("00a404000e325041592e5359532e4444463031" + "00");

            // Unsubscribing before the check means a failed step leaves no handler behind, so the
            // chain stops there.
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_RATS);

            if (Special_Result(m_txtResponse) == false)
            {
                m_objSDK.LockMessage = false;
                return;
            }

            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_SelectFile1);
            m_objSDK.ISO7816_APDU(byAPDU);

        }

        private void After_ISO14443A_PayWave_SelectFile1(object sender, EventArgs e)
        {
            byte[] byAPDU = HexStringToByteArray("00A4040007A000000004101000");

            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile1);

            if (Special_Result(m_txtResponse) == false)
            {
                m_objSDK.LockMessage = false;
                return;
            }

            // Reply bytes 33..39 overwrite bytes 5..11 of the 13-byte template, so only its first
            // five bytes and its last byte stay fixed; the reply must hold at least 40 bytes.
            for (int i = 0; i < 7; i++)
                byAPDU[i + 5] = m_objSDK.RxData[33 + i];

            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_SelectFile2);
            m_objSDK.ISO7816_APDU(byAPDU);

        }

        private void After_ISO14443A_PayWave_SelectFile2(object sender, EventArgs e)
        {
            byte[] byAPDU = HexStringToByteArray("00B2010c00");

            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile2);

            if (Special_Result(m_txtResponse) == false)
            {
                m_objSDK.LockMessage = false;
                return;
            }

            // Byte 20 gives the length of the ASCII card type that starts at byte 21; a value of
            // 10 at byte 20 reads bytes 21..30.
            m_strPayWaveCardType = System.Text.Encoding.ASCII.GetString(m_objSDK.RxData, 21, m_objSDK.RxData[20]);

            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_ReadData);
            m_objSDK.ISO7816_APDU(byAPDU);

        }

        private void After_ISO14443A_PayWave_ReadData(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_ReadData);

            // A failed read ends the chain and releases LockMessage, as the steps before it do.
            if (Special_Result(m_txtResponse) == false)
            {
                m_objSDK.LockMessage = false;
                return;
            }

            // The lock is released before the result text is built, which ends the chain on
            // success.
            m_objSDK.LockMessage = false;
            m_vResult_ISO14443A_PayWave_GetUID();
        }


        /// <summary>
        /// Reads two hex digits per byte in either case, and an odd last digit is ignored: "0aB"
        /// gives the single byte 0x0A.
        /// </summary>
        private byte[] HexStringToByteArray(String strData)
        {
            byte[] data = new byte[strData.Length / 2];

            for (int i = 0; i < strData.Length / 2; i++)
            {
                data[i] = Convert.ToByte(strData.Substring(i * 2, 2), 16);
            }

            return data;
        }


        /// <summary>
        /// Writes two uppercase digits per byte with no separators, so offsets in this text are
        /// twice the byte offsets.
        /// </summary>
        private string ByteArrayToHexString(byte[] byData)
        {
            string strData = "";

            for (int i = 0; i < byData.Length; i++)
            {
                strData += byData[i].ToString("X2");
            }

            return strData;
        }

        /// <summary>
        /// Repeats Special_Result's NAK and error checks on the read reply, writing to
        /// m_strResponse only. On success it copies payload bytes 6..byRx[2]+2 into byData and
        /// builds the text that then goes to the box.
        /// </summary>
        void m_vResult_ISO14443A_PayWave_GetUID()
        {
            byte[] byRx = m_objSDK.RxData;
            m_strResponse = "";
            if (byRx.Length > 0)
            {
                if (byRx[5] == (byte)cls_ISO.ERR_CODE.NAK)
                {
                    m_strResponse = "No Response";
                    return;
                }

                if (byRx[5] != (byte)cls_ISO.ERR_CODE.MI_OK)
                {
                    m_strResponse = "Response Error:" + byRx[5].ToString("X2");
                    m_strResponse = m_strResponse + Environment.NewLine + m_objSDK.GetReaderErrorName(byRx[5]);
                    return;
                }
            }
            else
            {
                m_strResponse = "";
                return;
            }

            byte[] byData = new byte[byRx[2] - 3];
            string strData = "";

            if (byRx[5] == (byte)cls_ISO.ERR_CODE.MI_OK)
            {
                m_strResponse = "";

                m_strResponse = m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
                m_strResponse = m_strResponse + "Response OK" + Environment.NewLine;

                m_strResponse = m_strResponse + "Card Type:" + m_strPayWaveCardType + Environment.NewLine;

                for (int i = 0; i < byRx[2] - 3; i++)
                    byData[i] = byRx[i + 6];

                // Only these two exact strings get parsed fields; any other card type shows just
                // the raw data.
                if (m_strPayWaveCardType == "MasterCard")
                    strData = m_strMaster_Info(byData);
                else if (m_strPayWaveCardType == "VISA CREDIT")
                    strData = m_strVISA_Info(byData);
                else
                    strData = "";



                m_strResponse += strData;
                m_strResponse = m_strResponse + Environment.NewLine + "-----------------------------" + Environment.NewLine + Environment.NewLine;
                m_strResponse = m_strResponse + "Raw Data:" + Environment.NewLine + ByteArrayToHexString(byData);

            }

            m_txtResponse.Text = m_strResponse;

        }

        private string m_strJCB_Info(byte[] byData)
        {
            string strData = ByteArrayToHexString(byData);

            string strInfo = "";
            int iPos = strData.IndexOf("57");

            strInfo += "Card ID:" + strData.Substring(iPos + 4, 16) + Environment.NewLine;
            strInfo += "Expiry Date:" + strData.Substring(iPos + 4 + 19, 2) + "/" + strData.Substring(iPos + 4 + 17, 2) + "(MM/YY)" + Environment.NewLine;
            iPos = strData.IndexOf("5F20");

            int iLen = Convert.ToInt32(strData.Substring(iPos + 4, 2), 16);
            strInfo += "Name:" + System.Text.Encoding.ASCII.GetString(HexStringToByteArray(strData.Substring(iPos + 6, iLen * 2))) + Environment.NewLine;

            return strInfo;
        }


        /// <summary>
        /// Offsets count hex digits. The card number is the 16 digits after the two of the tag and
        /// the two of its length. One digit after the number is skipped, and digits 17–18 and 19–20
        /// after the value start are shown swapped, so "…2512" at those places prints "12/25".
        /// </summary>
        private string m_strVISA_Info(byte[] byData)
        {
            string strData = ByteArrayToHexString(byData);

            string strInfo = "";
            // A tag starts on a byte: a match across two bytes is passed over, and without the tag
            // no field is shown.
            int iPos = strData.IndexOf("57");
            while (iPos % 2 == 1) iPos = strData.IndexOf("57", iPos + 1);
            if (iPos < 0) return strInfo;

            strInfo += "Card ID:" + strData.Substring(iPos + 4, 16) + Environment.NewLine;
            strInfo += "Expiry Date:" + strData.Substring(iPos + 4 + 19, 2) + "/" + strData.Substring(iPos + 4 + 17, 2) + "(MM/YY)" + Environment.NewLine;
            iPos = strData.IndexOf("5F20");
            while (iPos % 2 == 1) iPos = strData.IndexOf("5F20", iPos + 1);
            if (iPos < 0) return strInfo;

            // The byte after 5F20 gives the name length in bytes, so iLen*2 hex digits are decoded
            // as ASCII; a length of 0x0A reads 20 digits.
            int iLen = Convert.ToInt32(strData.Substring(iPos + 4, 2), 16);
            strInfo += "Name:" + System.Text.Encoding.ASCII.GetString(HexStringToByteArray(strData.Substring(iPos + 6, iLen * 2))) + Environment.NewLine;

            return strInfo;
        }

        /// <summary>
        /// Payloads of two bytes or fewer give no fields. Offsets count hex digits from the first
        /// 9F63 match: the card ID is 16 ASCII bytes from digit 24, and the name is 26 bytes from
        /// digit 24+0x22=58. The expiry takes digits 25–26 as month and 23–24 as year after 9F6B.
        /// </summary>
        private string m_strMaster_Info(byte[] byData)
        {
            if (byData.Length <= 2) return "";

            string strData = ByteArrayToHexString(byData);

            string strInfo = "";
            int iPos = strData.IndexOf("9F63");

            strInfo += "Card ID:" + System.Text.Encoding.ASCII.GetString(HexStringToByteArray(strData.Substring(iPos + 24, 32))) + Environment.NewLine;

            int iPosExpiry = strData.IndexOf("9F6B");

            strInfo += "Expiry Date:" + strData.Substring(iPosExpiry + 25, 2) + "/" + strData.Substring(iPosExpiry + 23, 2) + "(MM/YY)" + Environment.NewLine;




            string strTemp = System.Text.Encoding.ASCII.GetString(HexStringToByteArray(strData.Substring(iPos + 24 + 0x22, 52)));

            // Each part gets a trailing space, so slashes become spaces: "DOE/JOHN" shows as "DOE
            // JOHN ".
            string[] splitStr = strTemp.Split('/');
            string strReult = "";

            for (int i = 0; i < splitStr.Length; i++)
                strReult += splitStr[i] + " ";

            byte[] byNameChk;
            byNameChk = HexStringToByteArray(strData.Substring(iPos + 24 + 0x22, 52));

            // A name with no byte in 0x41–0x5A (A–Z) is shown as "Name:Empty".
            int iCntLetter = 0;

            for (int i = 0; i < byNameChk.Length; i++)
            {
                if (byNameChk[i] >= 0x41 && byNameChk[i] <= 0x5A)
                {
                    iCntLetter = iCntLetter + 1;
                }
            }
                

            if (iCntLetter == 0)
            {
                strInfo += "Name:Empty" + Environment.NewLine;
            }
            else{
                strInfo += "Name:" + strReult + Environment.NewLine;    
            }
            


            return strInfo;
        }

        #endregion
    }
}
