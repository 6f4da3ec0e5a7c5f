/*
 * Reads an ePassport data group through a three-step reply chain on the SDK object and shows the
 * decoded result. The send button issues SelectFile("0B") with m_objSDK_DataReceive attached. On
 * status 90 00, that handler calls IncreaseSSCWith1 and sends ReadData1 with m_vReadData attached.
 * On 90 00, m_vReadData sends AnalyzeRead1 of the returned bytes with m_vReadData2 attached.
 * m_vReadData2 passes the last reply through AnalyzeRead2, and AnalyzeEFDG11 walks the result to
 * print its tags, lengths and values. Each handler detaches itself first, and every step sends
 * over ISO14443A or ISO14443B according to PassportType.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace TelvaRia
{
    public partial class frmEPassport_DG11 : Form
    {
        public ObvaRa.cls_MP_SDK m_objSDK = null;
        public RichTextBox m_txtResponse = null;

        private string m_strResponse = "";

        public frmEPassport_DG11()
        {
            InitializeComponent();
            // A form with TopLevel false can be added to another control's Controls collection,
            // which lets the host place it inside a container.
            this.TopLevel = false;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null) return;

            // Unsubscribing before subscribing means repeated clicks never leave duplicate
            // handlers, nor read steps of an earlier chain. Removing a handler that is not
            // attached has no effect.
            m_objSDK.DataReceive -= new System.EventHandler(this.m_vReadData);
            m_objSDK.DataReceive -= new System.EventHandler(this.m_vReadData2);
            m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);
            m_objSDK.DataReceive += new System.EventHandler(this.m_objSDK_DataReceive);
            m_strResponse = "";
            m_txtResponse.Text = "";
            try
            {
                // PassportType 0 sends the command over ISO14443A, and any other value sends it
                // over ISO14443B. A failed send shows its error and waits for no reply.
                if (m_objSDK.PassportType == 0)
                    m_objSDK.ISO14443A_APDU(m_objSDK.SelectFile("0B"));
                else
                    m_objSDK.ISO14443B_APDU(m_objSDK.SelectFile("0B"));
            }
            catch (Exception ex)
            {
                m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);
                m_strResponse = ex.Message;
                m_txtResponse.Text = m_strResponse;
            }
        }

        /// <summary>
        /// Maps the first byte of a data group file to a display name; for example, 0x6B gives
        /// "EF.DG11(Additional Personal Detail)". Any byte not listed gives an empty string.
        /// </summary>
        private string DGFileName(byte byNumber)
        {
            string strFileName = "";
            
           switch(byNumber)
           {
               case 0x61:
                   strFileName = "EF.DG1(MRZ)";
                   break;
               case 0x75:
                   strFileName = "EF.DG2(Face)";
                   break;
               case 0x63:
                   strFileName = "EF.DG3(Finger)";
                   break;
               case 0x76:
                   strFileName = "EF.DG4(Eyes)";
                   break;
               case 0x65:
                   strFileName = "EF.DG5(Displayed Portrait)";
                   break;
                case 0x66:
                   strFileName = "EF.DG6(Reserved for Future Use)";
                   break;
                case 0x67:
                   strFileName = "EF.DG7(Displayed Signature or Usual Mark)";
                   break;
                case 0x68:
                   strFileName = "EF.DG8(Data Feature)";
                   break;
                case 0x69:
                   strFileName = "EF.DG9(Structure Feature)";
                   break;
                case 0x6A:
                   strFileName = "EF.DG10(Substance Feature)";
                   break;
                case 0x6B:
                   strFileName = "EF.DG11(Additional Personal Detail)";
                   break;
                case 0x6C:
                   strFileName = "EF.DG12(Additional Document Detail)";
                   break;
                case 0x6D:
                   strFileName = "EF.DG13(Optional Detail)";
                   break;
                case 0x6E:
                   strFileName = "EF.DG14(Reserved for Future Use)";
                   break;
                case 0x6F:
                   strFileName = "EF.DG15(Active Authentication Public Key Info)";
                   break;
                case 0x70:
                   strFileName = "EF.DG16(Person(s) to Notify)";
                   break;
           }

           return strFileName;
        }

        /// <summary>
        /// Walks the file bytes as tag-length-value data and builds a readable report. Positions
        /// are offsets from index 2, so byData[2 + iCurrentPosition] is the byte being read. Each
        /// read is guarded by HasBytes, and running short returns the text built so far instead of
        /// throwing.
        /// </summary>
        private string AnalyzeEFDG11(byte[] byData)
        {
            string strReturn = System.Environment.NewLine ;
            int iCurrentPosition = 0;

            if (!HasBytes(byData, 0, 3))
                return strReturn;

            // Byte 0 is the file tag. Only 0x6B is named, and any other value is printed as Unknow
            // with its hex value.
            strReturn += "File Type:" + (byData[0] == 0x6B ? "Additional Personal Details" : "Unknow");
            strReturn += "(" + byData[0].ToString("X2") + ")" + System.Environment.NewLine;
            // A length of more than 127 bytes follows 81 or 82 in one or two more bytes, which
            // move everything after them on.
            int iLengthBytes = byData[1] == 0x81 ? 1 : byData[1] == 0x82 ? 2 : 0;
            if (!HasBytes(byData, 2 + iLengthBytes, 1))
                return strReturn;
            // For example, 6B 81 C8 gives 200, and 6B 82 01 2C gives 300 from the two big-endian
            // bytes.
            strReturn += "All Data Length:" + (iLengthBytes == 0 ? byData[1] : iLengthBytes == 1 ? byData[2] : (byData[2] << 8) | byData[3]).ToString() + System.Environment.NewLine;

            // Without a tag list (0x5C) after the length, only the header is shown.
            if (byData[2 + iLengthBytes] != 0x5c)
            {
                return strReturn;
            }

            strReturn += System.Environment.NewLine;
            // This puts 2 + iCurrentPosition on the tag list's length byte. The list holds two
            // bytes per tag, so half that length is the tag count, and adding the length plus one
            // skips past the list. For example, with 6B 1A 5C 04 5F 0E 5F 10, position 1 reads 04,
            // giving two tags, and moves to position 6, which is index 8.
            iCurrentPosition = 1 + iLengthBytes;
            if (!HasBytes(byData, 2 + iCurrentPosition, 1))
                return strReturn;
            int iTagCount = byData[2 + iCurrentPosition] / 2;
            iCurrentPosition += byData[2 + iCurrentPosition] + 1;

            if (!HasBytes(byData, 2 + iCurrentPosition, 1))
                return strReturn;

            if (byData[2 + iCurrentPosition] == 0xa0)//Content-specific constructed data object of names
            {
                // The block is stepped over in order: the A0 tag, its length byte (printed), then
                // a 02 tag and its length byte, then one byte printed as the number of other
                // names. Any tag other than 02 at that point ends the report.
                iCurrentPosition += 1;
                if (!HasBytes(byData, 2 + iCurrentPosition, 1))
                    return strReturn;
                strReturn += "Content-specific constructed data object of names:" + byData[2 + iCurrentPosition].ToString() + System.Environment.NewLine;
                iCurrentPosition += 1;

                strReturn += System.Environment.NewLine;

                if (!HasBytes(byData, 2 + iCurrentPosition, 1))
                    return strReturn;

                if (byData[2 + iCurrentPosition] != 0x02)
                    return strReturn;

                iCurrentPosition += 2;

                if (!HasBytes(byData, 2 + iCurrentPosition, 1))
                    return strReturn;

                strReturn += "Number of other names:" + byData[2 + iCurrentPosition].ToString() + System.Environment.NewLine;
                iCurrentPosition += 1;
            }


            strReturn += System.Environment.NewLine;

            cls_TagStruture stTagStructure;
            
            // Reads up to the announced number of tags. Each tag is two tag bytes, one length byte
            // and that many value bytes.
            for(int iTag = 0;iTag < iTagCount;iTag ++)
            {
                if (!HasBytes(byData, 2 + iCurrentPosition, 3))
                    return strReturn;

                // The two tag bytes as four hex digits, for example "5F10", select the name and
                // display mode. An unlisted tag is shown as Unknow in hex only.
                stTagStructure = m_strGetTagsName(byData[2 + iCurrentPosition].ToString("X2") + byData[2 + iCurrentPosition + 1].ToString("X2"));

                strReturn += "Tag:\t\t" + byData[2 + iCurrentPosition].ToString("X2") + byData[2 + iCurrentPosition + 1].ToString("X2") + " (" + stTagStructure.strName + ")";
                iCurrentPosition += 2;
                strReturn += System.Environment.NewLine;

                // After the two tag bytes, the position sits on the length byte, which is read as
                // a single byte, so a value is 0 to 255 bytes long.
                int iLength = byData[2 + iCurrentPosition];
                strReturn += "Tag Length:\t" + iLength.ToString() + System.Environment.NewLine;

                if (!HasBytes(byData, 2 + iCurrentPosition + 1, iLength))
                    return strReturn;

                strReturn += "Tag Data:\t";
                // The value is also decoded as ASCII with '<' turned into spaces, but this text is
                // appended only for tags whose bHexFormat is false.
                string strOutput = System.Text.Encoding.ASCII.GetString(byData, 2 + iCurrentPosition + 1, iLength);
                strOutput = strOutput.Replace("<", " ");
                
                // Incrementing before each read steps from the length byte onto each value byte in
                // turn. For example, position 10 with length 3 reads offsets 11, 12 and 13, and
                // the ++ below then moves to 14, the next tag.
                for (int iGetValue = 0; iGetValue < iLength; iGetValue++)
                {
                    iCurrentPosition++;
                    strReturn += byData[2 + iCurrentPosition].ToString("X2");
                }

                if (stTagStructure.bHexFormat == false)
                    strReturn += " (" + strOutput + ")";

                strReturn += System.Environment.NewLine;

                iCurrentPosition++;
                strReturn += System.Environment.NewLine;
            }

            return strReturn;
        }

        /// <summary>
        /// True when iCount bytes starting at iIndex lie inside byData. Comparing iIndex with
        /// Length - iCount avoids overflow in iIndex + iCount, and a zero count only needs iIndex
        /// not to be past the end.
        /// </summary>
        private static bool HasBytes(byte[] byData, int iIndex, int iCount)
        {
            return byData != null && iIndex >= 0 && iCount >= 0 && iIndex <= byData.Length - iCount;
        }

        public string strResponse
        {
            get
            {
                return m_strResponse;
            }

        }

        /// <summary>
        /// Last step of the chain, which handles the reply to the command built by AnalyzeRead1.
        /// </summary>
        private void m_vReadData2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.m_vReadData2);
            byte[] byRxData = m_objSDK.RxData;
            if (byRxData == null) return;
            int iRxLen = m_objSDK.RxData.Length;

            if ((byRxData[2] + 4) != iRxLen) return;
            m_strResponse = "";
            m_strResponse += "Response Time:" + System.DateTime.Now.ToString("HH:mm:ss.fff") + System.Environment.NewLine;

            if (byRxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + byRxData[5].ToString("X2");

                m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);

                m_txtResponse.Text = m_strResponse;
            }
            else
            {
                if (byRxData[5] == 0x01)
                {
                    // The status word sits just before the final byte of the frame, and anything
                    // but 90 00 ends the chain with Response Fail.
                    if (byRxData[byRxData.Length - 3] != 0x90 ||
                        byRxData[byRxData.Length - 2] != 0x00)
                    {
                        m_strResponse += "Response Fail" + System.Environment.NewLine;
                        m_txtResponse.Text = m_strResponse;
                        return;
                    }
                    else
                    {
                        m_strResponse += "Response OK" + System.Environment.NewLine;

                        // Copies byRxData[2] - 3 bytes from index 6, ending at the byte before
                        // last, so the two status bytes are included. For example, byRxData[2] =
                        // 10 in a 14-byte frame copies indices 6 to 12.
                        byte[] byAPDURawdata = new byte[byRxData[2] - 0x03];

                        for (int iRun = 0; iRun < byRxData[2] - 0x03; iRun++)
                        {
                            byAPDURawdata[iRun] = byRxData[iRun + 6];
                        }

                        // The array AnalyzeRead2 returns is what is shown as raw data and passed
                        // to AnalyzeEFDG11.
                        byte[] byAfterData = m_objSDK.AnalyzeRead2(byAPDURawdata);
                        
                        m_strResponse += "Raw Data:" + m_objSDK.ByteArrayToHexString(byAfterData) + System.Environment.NewLine;
                        m_strResponse += AnalyzeEFDG11(byAfterData);
                    }
                }

                m_txtResponse.Text = m_strResponse;
            }
        }

        /// <summary>
        /// Second step of the chain. On a successful reply to ReadData1, it builds the next command
        /// from the reply bytes with AnalyzeRead1. On success it writes nothing to the response
        /// box; the stored time line is replaced when the last step runs.
        /// </summary>
        private void m_vReadData(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.m_vReadData);
            byte[] byRxData = m_objSDK.RxData;
            if (byRxData == null) return;
            int iRxLen = m_objSDK.RxData.Length;

            if ((byRxData[2] + 4) != iRxLen) return;
            m_strResponse = "";
            m_strResponse += "Response Time:" + System.DateTime.Now.ToString("HH:mm:ss.fff") + System.Environment.NewLine;

            if (byRxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + byRxData[5].ToString("X2");

                m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);

                m_txtResponse.Text = m_strResponse;
            }
            else if (byRxData[5] == 0x01)
            {
                if (byRxData[byRxData.Length - 3] != 0x90 ||
                    byRxData[byRxData.Length - 2] != 0x00)
                {
                    m_strResponse += "Response Fail" + System.Environment.NewLine;
                    m_txtResponse.Text = m_strResponse;
                }
                else
                {
                    byte[] byAPDURawdata = new byte[byRxData[2] - 0x03];

                    for (int iRun = 0; iRun < byRxData[2] - 0x03; iRun++)
                    {
                        byAPDURawdata[iRun] = byRxData[iRun + 6];
                    }

                    m_objSDK.DataReceive -= new System.EventHandler(this.m_vReadData2);
                    // The next handler is attached before the send so it is in place whenever the
                    // reply raises DataReceive; removing it first avoids a second copy.
                    m_objSDK.DataReceive += new System.EventHandler(this.m_vReadData2);

                    if (m_objSDK.PassportType == 0)
                        m_objSDK.ISO14443A_APDU(m_objSDK.AnalyzeRead1(byAPDURawdata));
                    else
                        m_objSDK.ISO14443B_APDU(m_objSDK.AnalyzeRead1(byAPDURawdata));
                }
            }
        }

        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);
            // Every step handler detaches itself first, so each one handles a single reply.
            byte[] byRxData = m_objSDK.RxData;
            if (byRxData == null) return;
            int iRxLen = m_objSDK.RxData.Length;

            // Byte 2 plus 4 must equal the frame length. For example, byRxData[2] = 5 needs 9
            // bytes. A frame that fails this check is dropped, and the chain stops there because
            // the handler has already detached itself.
            if ((byRxData[2] + 4) != iRxLen) return;
            m_strResponse = "";
            m_strResponse += "Response Time:" + System.DateTime.Now.ToString("HH:mm:ss.fff") + System.Environment.NewLine;

            // Byte 5 is the reader status, and 0x01 means success.
            if (byRxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + byRxData[5].ToString("X2");

                m_strResponse += m_objSDK.GetReaderErrorName(byRxData[5]);

                m_txtResponse.Text = m_strResponse;
            }
            else if (byRxData[5] == 0x01)
            {
                if (byRxData[byRxData.Length - 3] != 0x90 ||
                    byRxData[byRxData.Length - 2] != 0x00)
                {
                    m_strResponse += "Response Fail" + System.Environment.NewLine;
                    m_txtResponse.Text = m_strResponse;
                }
                else
                {
                    // IncreaseSSCWith1 runs once per successful select, before ReadData1 is called
                    // to build the read command.
                    m_objSDK.IncreaseSSCWith1();
                    m_objSDK.DataReceive -= new System.EventHandler(this.m_vReadData);
                    m_objSDK.DataReceive += new System.EventHandler(this.m_vReadData);
                    if (m_objSDK.PassportType == 0)
                        m_objSDK.ISO14443A_APDU(m_objSDK.ReadData1());
                    else
                        m_objSDK.ISO14443B_APDU(m_objSDK.ReadData1());
                }
            }
        }

        private void frmEPassport_DG11_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null) return;
            // Puts the last stored result back into the response box when the form is shown again.
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Detaches the handlers of all three steps when the form is moved to another parent. The
        /// try covers m_objSDK being null.
        /// </summary>
        private void frmEPassport_DG11_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);
                m_objSDK.DataReceive -= new System.EventHandler(this.m_vReadData);
                m_objSDK.DataReceive -= new System.EventHandler(this.m_vReadData2);
            }
            catch
            {
 
            }

        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frm = new frmInformation();
            frm.g_strCommandName = this.labCommand.Text;
            string strContent = "Follow the ISO14443A standard command to get card UID.";

            frm.g_strContent = strContent;
            // ShowDialog blocks until the dialog closes, after which it is disposed.
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Receives commands from btnAdd_Click, which does not check it for null.
        /// </summary>
        public frmConfigCommand m_frmConfigCommand = null;

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // bStopOutput is set only around ISO14443A_GetUID. The Package read afterwards is what
            // is stored under the given command name.
            m_objSDK.bStopOutput = true;
            m_objSDK.ISO14443A_GetUID();
            m_objSDK.bStopOutput = false;

            m_frmConfigCommand.AddCommand("ISO14443A → Standard → Get UID", m_objSDK.Package);
        }

        /// <summary>
        /// Maps a four-hex-digit tag to its name and to whether its value is shown only as hex
        /// (true) or also as text (false). Unmatched tags get "Unknow" with hex only.
        /// </summary>
        private cls_TagStruture m_strGetTagsName(string strFileNumber)
        {
            cls_TagStruture stTemp = new cls_TagStruture();

            switch (strFileNumber)
            {
                case "5F0F":
                    stTemp.strName = "Other name formatted";
                    stTemp.bHexFormat = true;
                    break;
                case "5F10":
                    stTemp.strName = "Personal Number";
                    stTemp.bHexFormat = false;
                    break;
                case "5F2B":
                    stTemp.strName = "Birthday";
                    stTemp.bHexFormat = true;
                    break;
                case "5F11":
                    stTemp.strName = "Place Of Birth";
                    stTemp.bHexFormat = false;
                    break;
                case "5F42":
                    stTemp.strName = "Permanent address";
                    stTemp.bHexFormat = false;
                    break;
                case "5F12":
                    stTemp.strName = "Telephone";
                    stTemp.bHexFormat = false;
                    break;
                case "5F13":
                    stTemp.strName = "Profession";
                    stTemp.bHexFormat = false;
                    break;
                case "5F14":
                    stTemp.strName = "Title";
                    stTemp.bHexFormat = false;
                    break;
                case "5F15":
                    stTemp.strName = "Personal summary";
                    stTemp.bHexFormat = false;
                    break;
                case "5F16":
                    stTemp.strName = "Proof of citizenship";
                    stTemp.bHexFormat = false;
                    break;
                case "5F17":
                    stTemp.strName = "Other valid TD numbers";
                    stTemp.bHexFormat = false;
                    break;
                case "5F18":
                    stTemp.strName = "Custody information";
                    stTemp.bHexFormat = false;
                    break;
                case "5F19":
                    stTemp.strName = "Issuing authority";
                    stTemp.bHexFormat = false;
                    break;
                case "5F26":
                    stTemp.strName = "Date of issue";
                    stTemp.bHexFormat = true;
                    break;
                case "5F1A":
                    stTemp.strName = "Name of other person formatted";
                    stTemp.bHexFormat = true;
                    break;
                case "5F1B":
                    stTemp.strName = "Endorsements, observations";
                    stTemp.bHexFormat = true;
                    break;
                case "5F1C":
                    stTemp.strName = "Tax/Exit requirements";
                    stTemp.bHexFormat = true;
                    break;
                case "5F1D":
                    stTemp.strName = "Image of front of document";
                    stTemp.bHexFormat = true;
                    break;
                case "5F1E":
                    stTemp.strName = "Image of rear of document";
                    stTemp.bHexFormat = true;
                    break;
                case "5F55":
                    stTemp.strName = "Date and time of document personalization";
                    stTemp.bHexFormat = true;
                    break;
                case "5F56":
                    stTemp.strName = "Serial number of personalization system";
                    stTemp.bHexFormat = true;
                    break;
                default:
                    stTemp.strName = "Unknow";
                    stTemp.bHexFormat = true;
                    break;
             }

            return stTemp;
        }
	
	    /// <summary>
	    /// Result of m_strGetTagsName: a display name and whether AnalyzeEFDG11 leaves out the
	    /// ASCII form.
	    /// </summary>
	    private class cls_TagStruture 
	    {
            public string strName;
            public bool bHexFormat;
        }
    }
}
