/*
 * Runs a chain of reader commands from one Send click and shows the parsed card data in the shared
 * RichTextBox. Each step is a DataReceive handler that removes itself, checks the reply with
 * Special_Result, subscribes the next handler and only then issues the next command. The chain
 * goes GetUID, ATTRIB, then three APDUs, and the last reply is handed to
 * m_vResult_ISO14443A_PayWave_GetUID. LockMessage is set for the whole chain and cleared when any
 * step fails, when the chain ends, or when the panel changes parent. The card type read in one
 * step is kept in m_strPayWaveCardType and picks the formatter used in the last step.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class frmISO14443B_Special_PayWave  : Form
    {
        #region Define

        /// <summary>
        /// Assigned by the host form. Every handler reads RxData from it, and Send, Add and
        /// ParentChanged dereference it.
        /// </summary>
        public ObvaRa.cls_MP_SDK m_objSDK;

        /// <summary>
        /// Output box shared with the host. Send clears it without a null check, so it must be
        /// assigned before Send is pressed.
        /// </summary>
        public RichTextBox m_txtResponse;

        /// <summary>
        /// Read-only view of the text last built for the box, so the host can read it back after
        /// the panel is swapped.
        /// </summary>
        public string strResponse
        {
            get
            { return m_strResponse; }
        }

        #endregion

        #region Form event

        /// <summary>
        /// With TopLevel false the form can be added as a child control inside another container
        /// instead of opening as its own window.
        /// </summary>
        public frmISO14443B_Special_PayWave()
        {
            InitializeComponent();

            TopLevel = false;
        }

        /// <summary>
        /// Send read card UID command.
        /// Communication COM port .
        /// Response will printf on the RichTextBox.
        /// </summary>
        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            //----------------------------
            // Event handler.
            //----------------------------
            if (m_objSDK == null)                  return;
            // Removing before adding keeps exactly one subscription, the later steps' included, so
            // pressing Send twice does not run the chain twice for one reply.
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_RATS);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile1);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile2);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_ReadData);
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_GetUID);
            // Only the first step is subscribed here. Every later step is attached by the step
            // before it, once that step's reply has passed Special_Result.
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_GetUID); 

            m_strResponse = "";
            m_txtResponse.Text = "";

            // Stays true for the whole chain, until a step fails, the chain finishes, or
            // ParentChanged clears it.
            m_objSDK.LockMessage = true; 

            m_objSDK.ISO14443B_GetUID();
        }

        /// <summary>
        /// Update response data when form show.
        /// </summary>
        private void frmISO14443B_Special_PayWave_Shown(object sender, EventArgs e)
        {
            // Shown can fire before the host has assigned the box.
            if (m_txtResponse == null)              return;

            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Remove event handler when form deactive.
        /// </summary>
        private void frmISO14443B_Special_PayWave_ParentChanged(object sender, EventArgs e)
        {
            // If m_objSDK was never assigned, the unsubscribes throw NullReferenceException, which
            // the empty catch swallows.
            try
            {
                // Every step's handler is removed, and LockMessage released, because the panel can
                // be detached from its parent while any step of the chain is pending; removing a
                // handler that was never added does nothing.
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);

                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_GetUID);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_RATS);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile1);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile2);
                m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_ReadData);
                m_objSDK.LockMessage = false;
            }
            catch
            { ; }
        }

        #endregion

        #region UI Event

        /// <summary>
        /// Button on click to pop up instrument information.
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose the form when it closes, so Dispose is called after it
            // returns.
            frmInformation frmInfo = new frmInformation();

            frmInfo.g_strCommandName = labCommand.Text;
            string strInfo = "Get the Pay Wave/Pass card information.";
            frmInfo.g_strContent = strInfo;
            frmInfo.ShowDialog();
            frmInfo.Dispose();
        }

        #endregion

        #region Communication event

        /// <summary>
        /// Left null, so the designer's Dispose skips it.
        /// </summary>
        IContainer components = null;

        /// <summary>
        /// Response text for printf information.
        /// </summary>
        private string m_strResponse = "";

        /// <summary>
        /// Check if the response from the instrument is correct UID.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            //-----------------------------
            // Remove event handle.
            //-----------------------------
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);

            // Frames are checked by length: byte 2 plus 4 must equal the array length. For
            // example, byte 2 = 7 requires 11 bytes.
            byte[] byResponse   = m_objSDK.RxData;
            //-------------------------------
            // The RX data  must not be null.
            //-------------------------------
            if (byResponse == null)                 return;

            int iLength         = m_objSDK.RxData.Length;
            //--------------------------------------------
            // Check the response length is correct or not.
            //--------------------------------------------
            if (byResponse[2] + 4 != iLength)       return;

            m_strResponse = "";
            //--------------------------------
            // Printf the time when response.
            //--------------------------------
            m_strResponse = m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;

            //-----------------------------------------------------
            // RxData[5] is response code.
            // 0x01 represents the command successful.
            //-----------------------------------------------------
            if (byResponse[5] != (byte)Card_Result.Success)
            {
                // The code is printed as two hex digits, and the reader's error name follows on
                // the same line.
                m_strResponse = m_strResponse + "Response Error:" + byResponse[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(byResponse[5]);

                m_txtResponse.Text = m_strResponse;

                return;
            }

            //---------------------
            // Read UID successful.
            //---------------------
            if (byResponse[5] == (byte)Card_Result.Success)
            {
                m_strResponse = m_strResponse + "Response OK" + Environment.NewLine;

                //------------
                // Calculate UID.
                //------------
                string strUID = "";
                // byResponse[2] - 3 data bytes are read from index 6. With byte 2 = 7, indices 6
                // to 9 give 8 hex digits.
                for (int i = 0; i < byResponse[2] - 3; i++)
                    strUID += byResponse[i + 6].ToString("X2");

                m_strResponse = m_strResponse + "UID:" + strUID + Environment.NewLine;
            }

            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Check the response status.
        /// </summary>
        private bool Special_Result(RichTextBox txtResponse)
        {
            //---------------------------------
            // RxData must not be null.
            //---------------------------------
            if (m_objSDK.RxData == null)                return false;
            // Shared by every step. It returns true only when the reply is non-empty and byte 5
            // equals Card_Result.Success. On false it leaves a message in both the box and
            // m_strResponse.
            byte[] byResponse         = m_objSDK.RxData;

            txtResponse.Text = "";

            //--------------------------------------------
            // RxData's length equal to zero will return.
            //--------------------------------------------
            if (byResponse.Length <= 0)
            {
                m_strResponse = "";
                txtResponse.Text = "";

                return false;
            }

            //-----------------------------------------------------
            // RxData[5] is response code.
            // 0x01 represents the command successful.
            //-----------------------------------------------------
            if (byResponse[5] == 0xE0)
            {
                // A status of 0xE0 is reported as no reply from the card rather than as a reader
                // error.
                txtResponse.Text = "No Response";

                m_strResponse = txtResponse.Text;

                return false;
            }
            else if (byResponse[5] != (byte)Card_Result.Success)
            {
                // For example, status 0x02 gives "Response Error:02", followed on the next line by
                // the name from GetReaderErrorName.
                txtResponse.Text = "Response Error:" + byResponse[5].ToString("X2");
                txtResponse.Text = txtResponse.Text + Environment.NewLine + m_objSDK.GetReaderErrorName(byResponse[5]);

                // Mirrored so that Shown can restore the message after the panel is hidden and
                // shown again.
                m_strResponse = txtResponse.Text;

                return false;
            }
            return true;
        }

        #endregion

        #region Pay Wave/Pass

        private void After_ISO14443A_PayWave_GetUID(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_GetUID);
            // On failure the lock is released and nothing further is subscribed, so the chain
            // stops at this step.
            if (!Special_Result(m_txtResponse))        { m_objSDK.LockMessage = false;                      return; }

            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_RATS); 
            // The next handler is attached before the command is sent, so a reply raised during or
            // right after the call finds it.
            m_objSDK.ISO14443B_ATTRIB();
        }

        private void After_ISO14443A_PayWave_RATS(object sender, EventArgs e)
        {
            // The fixed command bytes are rebuilt from the hex string on every call, two
            // characters per byte.
            byte[] byCMD_Select = HexStringToByteArray("00a404000e325041592e5359532e444446303100");

            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_RATS);
            if (!Special_Result(m_txtResponse))        { m_objSDK.LockMessage = false;                      return; }

            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_SelectFile1);
            // On success, SelectFile1 handles the reply to this APDU.
            m_objSDK.ISO14443B_APDU(byCMD_Select);
        }

        private void After_ISO14443A_PayWave_SelectFile1(object sender, EventArgs e)
        {
            // Fresh array on each call, because positions in it are overwritten below.
            byte[] byCMD_Select = HexStringToByteArray("00a4040007a000000004101000");

            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile1);
            if (!Special_Result(m_txtResponse))        { m_objSDK.LockMessage = false; return; }

            // Positions 5 to 11 of the command are overwritten with RxData[33] to RxData[39]. The
            // second APDU therefore carries seven bytes taken from the previous reply at a fixed
            // offset.
            for(int i=0;i<7;i++)
            {
                byCMD_Select[5 + i] = m_objSDK.RxData[33 + i];
            }
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_SelectFile2);
            m_objSDK.ISO14443B_APDU(byCMD_Select);
        }

        private void After_ISO14443A_PayWave_SelectFile2(object sender, EventArgs e)
        {
            byte[] byCMD_RecordData = HexStringToByteArray("00b2010c00");

            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile2);
            if (!Special_Result(m_txtResponse))        { m_objSDK.LockMessage = false; return; }

            // The card type is ASCII read from index 21, with the count taken from RxData[20]. For
            // example, RxData[20] = 10 reads bytes 21 to 30. The result must match "MasterCard" or
            // "VISA CREDIT" exactly for card details to be shown later.
            m_strPayWaveCardType = Encoding.ASCII.GetString(m_objSDK.RxData, 21, m_objSDK.RxData[20]);
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_ReadData);
            m_objSDK.ISO14443B_APDU(byCMD_RecordData);
        }

        private void After_ISO14443A_PayWave_ReadData(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_ReadData);
            // LockMessage is cleared on failure, as in the steps before it, and on success before
            // the result is parsed.
            if (!Special_Result(m_txtResponse))            { m_objSDK.LockMessage = false; return; }

            m_objSDK.LockMessage = false;
            // Parses RxData as it stands after this final reply.
            m_vResult_ISO14443A_PayWave_GetUID(); 
        }

        // Convert a HEX string to hex array
        private byte[] HexStringToByteArray(String strData)
        {
            // Integer division: "0A1B" gives { 0x0A, 0x1B }, and a trailing odd character is
            // ignored. Non-hex characters make Convert.ToByte throw FormatException.
            byte[] byData = new byte[strData.Length / 2];

            for (int i = 0; i < strData.Length / 2; i++)
            {
                byData[i] = Convert.ToByte(strData.Substring(i * 2, 2), 16);
            }

            return byData;
        }

        // Convert a byte array to a string
        private string ByteArrayToHexString(byte[] byData)
        {
            String strOutput = "";

            for (int i = 0; i < byData.Length; i++)
            {
                // Two upper-case digits per byte: { 0x0A, 0xFF } gives "0AFF".
                strOutput += byData[i].ToString("X2");
            }
            return strOutput;
        }

        /// <summary>
        /// Parse the card data and print on the RichTextBox.
        /// </summary>
        private void m_vResult_ISO14443A_PayWave_GetUID()
        {
            byte[] byResponse = m_objSDK.RxData;

            m_strResponse = "";

            //--------------------------------------------
            // RxData's length equal to zero will return.
            //--------------------------------------------
            if (byResponse.Length <= 0)
            {
                m_strResponse = "";
            }
            //-----------------------------------------------------
            // RxData[5] is response code.
            // 0x01 represents the command successful.
            //-----------------------------------------------------
            else if (byResponse[5] == 0xE0)
            {
                m_strResponse = "No Response";
            }
            else if (byResponse[5] != (byte)Card_Result.Success)
            {
                m_strResponse = "Response Error:" + byResponse[5].ToString("X2");
                m_strResponse = m_strResponse + Environment.NewLine + m_objSDK.GetReaderErrorName(byResponse[5]);
            }
            //-----------------------------
            // Process response data.
            //-----------------------------
            else
            {
                // The data bytes start at index 6, and there are byResponse[2] - 3 of them, the
                // same count used by m_objSDK_DataReceive.
                byte[]  byUID = new byte[byResponse[2] - 3];
                string  strCardInfo = "";

                if (byResponse[5] == (byte)Card_Result.Success)
                {
                    //-----------------------------------
                    // Show the tiem when response coming.
                    //-----------------------------------
                    m_strResponse = "";
                    m_strResponse = m_strResponse + "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
                    m_strResponse = m_strResponse + "Response OK" + Environment.NewLine;
                    // Printed even when the type matches neither formatter; in that case
                    // strCardInfo stays empty.
                    m_strResponse = m_strResponse + "Card Type:" + m_strPayWaveCardType + Environment.NewLine;

                    for (int i = 0; i < byResponse[2] - 3; i++)
                        byUID[i] = byResponse[i + 6];

                    // Exact, case-sensitive comparison with the type captured in SelectFile2.
                    if (m_strPayWaveCardType == "MasterCard")
                        strCardInfo = m_strMaster_Info(byUID);

                    if (m_strPayWaveCardType == "VISA CREDIT")
                        strCardInfo = m_strVISA_Info(byUID);

                    m_strResponse += strCardInfo;
                    m_strResponse = m_strResponse +
                        Environment.NewLine + "-----------------------------" + Environment.NewLine + Environment.NewLine;
                    // The hex dump of the data bytes is always appended after the separator,
                    // whichever formatter ran.
                    m_strResponse += "Raw Data:" + Environment.NewLine + ByteArrayToHexString(byUID);
                }

                // Reached only on success, since Special_Result in the last step has already
                // filtered out the other statuses.
                m_txtResponse.Text = m_strResponse;
            }
        }

        /// <summary>
        /// Offsets here are in hex characters. i is the tag, i+2 is its length byte and i+4 starts
        /// the value. The card ID is the first 16 value digits.
        /// </summary>
        private string m_strJCB_Info(byte[] byData)
        {
            string strHex = ByteArrayToHexString(byData);
            string strInfo = "";

            int i = strHex.IndexOf("57");

            strInfo += "Card ID:" + strHex.Substring(i + 4, 16) + Environment.NewLine;
            // Two-digit fields are read from value digits 17 and 19, skipping digit 16. With value
            // digits "…D2512…" after the ID, the output is "12/25(MM/YY)".
            strInfo += "Expiry Date:" + strHex.Substring(i + 4 + 19, 2) + "/" + strHex.Substring(i + 4 + 17, 2) + "(MM/YY)" + Environment.NewLine;
                i = strHex.IndexOf("5F20");
            int iLength = Convert.ToInt32(strHex.Substring(i + 4, 2), 16);
            // The length byte is at i+4 and the name starts at i+6. "5F2003414243" gives length 3
            // and the name "ABC".
            strInfo += "Name:" + Encoding.ASCII.GetString(HexStringToByteArray(strHex.Substring(i + 6, iLength * 2))) + Environment.NewLine;

            return strInfo;
        }

        private string m_strVISA_Info(byte[] byData)
        {
            string strHex = ByteArrayToHexString(byData);
            string strInfo = "";

            // A tag starts on a byte: a match across two bytes is passed over, and without the tag
            // no field is shown.
            int i = strHex.IndexOf("57");
            while (i % 2 == 1) i = strHex.IndexOf("57", i + 1);
            // IndexOf returns -1 when the tag is missing. In C#, -1 % 2 is -1, so the loop above
            // ends and this check returns with whatever has been collected so far.
            if (i < 0) return strInfo;
            
            strInfo += "Card ID:" + strHex.Substring(i + 4, 16) + Environment.NewLine;
            // Same layout as m_strJCB_Info: month from value digit 19, year from value digit 17.
            strInfo += "Expiry Date:" + strHex.Substring(i + 4 + 19, 2) + "/" + strHex.Substring(i + 4 + 17, 2) + "(MM/YY)" + Environment.NewLine;
            i = strHex.IndexOf("5F20");
            while (i % 2 == 1) i = strHex.IndexOf("5F20", i + 1);
            if (i < 0) return strInfo;
            // The length byte follows the four-character tag. Its value times two is the number of
            // hex digits decoded as ASCII.
            int iLength = Convert.ToInt32(strHex.Substring(i + 4, 2), 16);
            strInfo += "Name:" + Encoding.ASCII.GetString(HexStringToByteArray(strHex.Substring(i + 6, iLength * 2))) + Environment.NewLine;

            return strInfo;
        }

        private string m_strMaster_Info(byte[] byData)
        {
            string strHex = ByteArrayToHexString(byData);
            string strInfo = "";
            string strNameField;
            // Card ID and name are read at fixed offsets from this tag. Expiry is read from a
            // second tag.
            int i = strHex.IndexOf("9F63");

            // 32 hex digits, i.e. 16 bytes, starting 24 characters after the tag, decoded as ASCII
            // text.
            strInfo += "Card ID:" + Encoding.ASCII.GetString(HexStringToByteArray(strHex.Substring(i + 24, 32))) + Environment.NewLine;

            int j = strHex.IndexOf("9F6B");

            // Month from j+25, year from j+23. Both are two-digit fields.
            strInfo += "Expiry Date:" + strHex.Substring(j + 25, 2) + "/" + strHex.Substring(j + 23, 2) + "(MM/YY)" + Environment.NewLine;

            // 52 hex digits, i.e. 26 bytes, starting 58 characters after the "9F63" tag.
            strNameField = Encoding.ASCII.GetString(HexStringToByteArray(strHex.Substring(i + 24 + 34, 52)));

            string[] strNameParts = strNameField.Split('/');
            string strName = "";
            for (int k = 0; k < strNameParts.Length; k++)
            {
                // Every part gets a trailing space, so "ABC/DE" becomes "ABC DE ".
                strName += strNameParts[k] + (' ');
            }

            byte[] byName = HexStringToByteArray(strHex.Substring(i + 24 + 34, 52));
            int iLetterCount = 0;
            for (int k = 0; k < byName.Length; k++)
            {
                // Counts bytes from 'A' to 'Z'. A field with no upper-case letter, for example all
                // spaces, is shown as "Name:Empty".
                if (byName[k] >= 0x41 && byName[k] <= 0X5A)
                {
                    iLetterCount += 1;
                }
            }
            if (iLetterCount == 0) { strInfo += "Name:Empty" + Environment.NewLine; }
            else
            {
                strInfo += "Name:" + strName + Environment.NewLine; ;
            }


            return strInfo;
        }

        /// <summary>
        /// Set in SelectFile2 and read only by m_vResult_ISO14443A_PayWave_GetUID, so it holds the
        /// type from the chain's most recent run.
        /// </summary>
        private string m_strPayWaveCardType;

        #endregion
    }
}
