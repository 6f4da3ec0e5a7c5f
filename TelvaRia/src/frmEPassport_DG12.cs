/*
 * Runs a three-step card exchange: it selects a file, sends a first read, sends a second read
 * built from the first reply, and shows the decoded result of that last reply in a shared text
 * box, all through the SDK object assigned from outside. A toolbar click sends the select and
 * attaches m_objSDK_DataReceive. Each reply handler detaches itself, checks the reply frame, and
 * on success attaches the next handler before sending the next command, so m_vReadData and then
 * m_vReadData2 take the following replies. The last step hands the read bytes to AnalyzeEFDG12,
 * which walks a 6C-tagged object and lists each tag with its length and bytes. Text built in
 * m_strResponse is kept so Shown can put it back, and all handlers are removed when the parent
 * changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class frmEPassport_DG12 : Form
    {
        /// <summary>
        /// Assigned from outside; every send and every reply handler goes through it, and its
        /// RxData holds the reply that DataReceive announces.
        /// </summary>
        public ObvaRa.cls_MP_SDK m_objSDK;
        /// <summary>
        /// Holds the last text built by a step, so Shown can restore it into the shared box and
        /// strResponse can return it.
        /// </summary>
        private string m_strResponse = "";
        /// <summary>
        /// Output box supplied from outside; each step writes its text here, and Shown skips the
        /// restore while it is null.
        /// </summary>
        public RichTextBox m_txtResponse;
        /// <summary>
        /// Receives the command that btnAdd_Click builds.
        /// </summary>
        public frmConfigCommand m_frmConfigCommand;
        public frmEPassport_DG12()
        {
            InitializeComponent();

            // A Form can be placed in another control's Controls only when it is not top level, so
            // this lets the host embed it as a panel.
            this.TopLevel = false;
        }

        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            // With no SDK nothing can be sent, so the click does nothing.
            if (m_objSDK == null)
                return;
            // The handler is removed before it is added so that repeated clicks never attach it
            // twice, which would handle one reply twice; so are the read steps of an earlier chain.
            m_objSDK.DataReceive -= new EventHandler(m_vReadData);
            m_objSDK.DataReceive -= new EventHandler(m_vReadData2);
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            // Attached before the select is sent, so it is in place when the reply arrives.
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);


            // Old output is cleared so that a chain which stops silently, such as on a wrongly
            // sized reply, leaves no stale text.
            m_strResponse = "";
            m_txtResponse.Text = "";
            try
            {
                // PassportType 0 sends through the ISO14443A APDU call and any other value through
                // the B call; every later step makes the same choice.
                if (m_objSDK.PassportType == 0)
                    m_objSDK.ISO14443A_APDU(m_objSDK.SelectFile("0C"));
                else
                    m_objSDK.ISO14443B_APDU(m_objSDK.SelectFile("0C"));
            }
            catch (Exception ex)
            {
                // A select that cannot be built or sent shows why and waits for no reply.
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
                m_strResponse = ex.Message;
                m_txtResponse.Text = m_strResponse;
            }



        }

        private void frmEPassport_DG12_Shown(object sender, EventArgs e)
        {
            // The box comes from outside and may not be assigned yet when the form is first shown.
            if (m_txtResponse == null)
                return;
            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Once the panel leaves its parent, the handlers of all its steps are removed so replies
        /// for other panels do not reach this one.
        /// </summary>
        private void frmEPassport_DG12_ParentChanged(object sender, EventArgs e)
        {
            // Runs on every parent change, including the first placement, so any chain in flight
            // stops there; with a null SDK the first removal throws and the empty catch ignores
            // it.
            try
            {
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
                m_objSDK.DataReceive -= new EventHandler(m_vReadData);
                m_objSDK.DataReceive -= new EventHandler(m_vReadData2);
            }
            catch
            { }
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation objInfo = new frmInformation();
            objInfo.g_strCommandName = labCommand.Text;
            string strInformation = "Follow the ISO14443A standard command to get card UID.";
            objInfo.g_strContent = strInformation;
            // ShowDialog blocks until the dialog closes, and a form shown modally is not disposed
            // on close, so it is disposed here.
            objInfo.ShowDialog();
            objInfo.Dispose();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The flag is raised only around the GetUID call, and the frame that call leaves in
            // Package is then stored as a configured command.
            m_objSDK.bStopOutput = true;

            m_objSDK.ISO14443A_GetUID();


            m_objSDK.bStopOutput = false;

            m_frmConfigCommand.AddCommand("ISO14443A → Standard → Get UID",  m_objSDK.Package);
        }

        /// <summary>
        /// Holds a DG12 tag's name and whether its bytes are shown as hex only (true) or with an
        /// ASCII form as well (false).
        /// </summary>
        class cls_TagStruture
        {
            public string strName;
            public bool bHexFormat;
        }

        /// <summary>
        /// Matches four upper-case hex digits such as "5F19", as ToString("X2") produces them; an
        /// unlisted tag gets the name "Unknow" and hex-only output, so parsing still goes on.
        /// </summary>
        private cls_TagStruture m_strGetTagsName(string strFileNumber)
        {
            cls_TagStruture TagStr = new cls_TagStruture();
            switch (strFileNumber)
            {
                case "5F0F":
                    TagStr.strName = "Other name formatted";
                    TagStr.bHexFormat = true;
                    break;

                case "5F10":
                    TagStr.strName = "Personal Number";
                    TagStr.bHexFormat = false;
                    break;

                case "5F2B":
                    TagStr.strName = "Birthday";
                    TagStr.bHexFormat = true;
                    break;

                case "5F11":
                    TagStr.strName = "Place Of Birth";
                    TagStr.bHexFormat = false;
                    break;

                case "5F42":
                    TagStr.strName = "Permanent address";
                    TagStr.bHexFormat = false;
                    break; 

                case "5F12":
                    TagStr.strName = "Telephone";
                    TagStr.bHexFormat = false;
                    break;

                case "5F13":
                    TagStr.strName = "Profession";
                    TagStr.bHexFormat = false;
                    break;

                case "5F14":
                    TagStr.strName = "Title";
                    TagStr.bHexFormat = false;
                    break;

                case "5F15":
                    TagStr.strName = "Personal summary";
                    TagStr.bHexFormat = false;
                    break;

                case "5F16":
                    TagStr.strName = "Proof of citizenship";
                    TagStr.bHexFormat = false;
                    break;

                case "5F17":
                    TagStr.strName = "Other valid TD numbers";
                    TagStr.bHexFormat = false;
                    break;

                case "5F18":
                    TagStr.strName = "Custody information";
                    TagStr.bHexFormat = false;
                    break;

                case "5F19":
                    TagStr.strName = "Issuing authority";
                    TagStr.bHexFormat = false;
                    break;

                case "5F26":
                    TagStr.strName = "Date of issue";
                    TagStr.bHexFormat = true;
                    break;

                case "5F1A":
                    TagStr.strName = "Name of other person formatted";
                    TagStr.bHexFormat = true;
                    break;

                case "5F1B":
                    TagStr.strName = "Endorsements, observations";
                    TagStr.bHexFormat = true;
                    break;

                case "5F1C":
                    TagStr.strName = "Tax/Exit requirements";
                    TagStr.bHexFormat = true;
                    break;

                case "5F1D":
                    TagStr.strName = "Image of front of document";
                    TagStr.bHexFormat = true;
                    break;

                case "5F1E":
                    TagStr.strName = "Image of rear of document";
                    TagStr.bHexFormat = true;
                    break;

                case "5F55":
                    TagStr.strName = "Date and time of document personalization";
                    TagStr.bHexFormat = true;
                    break;

                case "5F56":
                    TagStr.strName = "Serial number of personalization system";
                    TagStr.bHexFormat = true;
                    break;

                default:
                    TagStr.strName = "Unknow";
                    TagStr.bHexFormat = true;
                    break;
            }


            return TagStr;
        }

        /// <summary>
        /// Maps a data-group tag byte such as 0x6C to its label and returns an empty string for any
        /// byte not listed.
        /// </summary>
        private string DGFileName (byte byNumber)
        {
            string strResponse ="";
            switch (byNumber)
            {
                case 0x61:
                    strResponse = "EF.DG1(MRZ)";
                    break;

                case 0x75:
                    strResponse = "EF.DG2(Face)";
                    break;

                case 0x63:
                    strResponse = "EF.DG3(Finger)";
                    break;

                case 0x76:
                    strResponse = "EF.DG4(Eyes)";
                    break;

                case 0x65:
                    strResponse = "EF.DG5(Displayed Portrait)";
                    break;

                case 0x66:
                    strResponse = "EF.DG6(Reserved for Future Use)";
                    break;

                case 0x67:
                    strResponse = "EF.DG7(Displayed Signature or Usual Mark)";
                    break;

                case 0x68:
                    strResponse = "EF.DG8(Data Feature)";
                    break;

                case 0x69:
                    strResponse = "EF.DG9(Structure Feature)";
                    break;

                case 0x6A:
                    strResponse = "EF.DG10(Substance Feature)";
                    break;

                case 0x6B:
                    strResponse = "EF.DG11(Additional Personal Detail)";
                    break;

                case 0x6C:
                    strResponse = "EF.DG12(Additional Document Detail)";
                    break;

                case 0x6D:
                    strResponse = "EF.DG13(Optional Detail)";
                    break;

                case 0x6E:
                    strResponse = "EF.DG14(Reserved for Future Use)";
                    break;

                case 0x6F:
                    strResponse = "EF.DG15(Active Authentication Public Key Info)";
                    break;

                case 0x70:
                    strResponse = "EF.DG16(Person(s) to Notify)";
                    break;

                default:
                    break;
            }

            return strResponse;
        }

        /// <summary>
        /// ISO Amendment 1
        /// With LDS Amendments 1 to 4 Added
        /// </summary>
        private string AnalyzeEFDG12(byte[] byData)
        {

            // Starts with a line break so the report begins on its own line after the raw data.
            string strResponse = Environment.NewLine ?? "" ;
            // Every later index is 2 + iParseOffset, so index 2 is the first byte after a
            // one-byte length at index 1; a length of more than 127 bytes follows 81 or 82 in one
            // or two more bytes, which start iParseOffset on.
            int iParseOffset = 0;
            // A null or one-byte input yields only that line break.
            if (byData == null || byData.Length < 2)
                return strResponse;
            // 81 and 82 mean one or two length bytes follow; any other value is the length itself.
            int iLengthBytes = byData[1] == 0x81 ? 1 : byData[1] == 0x82 ? 2 : 0;
            strResponse += "File Type:" + ((byData[0] == 0x6C) ? "Additional Document Details" : "Unknow") + "(" + byData[0].ToString("X2") + ")" + Environment.NewLine;
            // With 82 the length is big-endian: 82 01 2C gives (0x01 << 8) | 0x2C = 300.
            strResponse += "All Data Length:" + (iLengthBytes == 0 ? byData[1] : iLengthBytes == 1 ? byData[2] : (byData[2] << 8) | byData[3]).ToString() + Environment.NewLine;



            // The first object after the length must be the tag list 5C, else only the header is
            // reported; with 0, 1 or 2 extra length bytes the 5C sits at index 2, 3 or 4.
            if (byData.Length < 3 + iLengthBytes || byData[2 + iLengthBytes] != 0x5C)
                return strResponse;
            else
            {
                //TAG(ASCII) (TAG NAME) 

                strResponse += Environment.NewLine;

                //ASCII Length
                iParseOffset = 1 + iLengthBytes;
                if (2 + iParseOffset >= byData.Length)
                    return strResponse;
                // Each listed tag is two bytes, so a list length of 4 means two tags; this count,
                // not the listed values, drives the tag loop.
                Int16 i16LoadNumber = (Int16)(byData[2 + iParseOffset] / 2);

                //Tag index calculate
                iParseOffset += byData[2 + iParseOffset] + 1; //Tag

                // Example: for 6C 20 5C 04 5F 19 5F 26 ..., the offset 1 points at index 3 holding
                // 04 and then becomes 6, so index 8 is the first byte after the tag list.
                if (2 + iParseOffset >= byData.Length)
                    return strResponse;

                // An A0 object here holds the count of other persons: its length byte is reported,
                // then an INTEGER tag 02 must follow, whose tag and length byte are skipped before
                // the one-byte count is read.
                if (byData[2 + iParseOffset] == 0xA0)
                {
                    iParseOffset++; 

                    if (2 + iParseOffset >= byData.Length)
                        return strResponse;
                    strResponse += "Content-specific constructed data object of other people:" + byData[2 + iParseOffset].ToString() + Environment.NewLine;
                    iParseOffset++; // Length
                    strResponse += Environment.NewLine;


                    // Without the 02 tag, parsing stops after the A0 length has been reported.
                    if (2 + iParseOffset >= byData.Length || byData[2 + iParseOffset] != 0x02)
                        return strResponse;
                    iParseOffset += 2; //2 =02,00
                    if (2 + iParseOffset >= byData.Length)
                        return strResponse;
                    strResponse += "Number of other people:" + byData[2 + iParseOffset].ToString() + Environment.NewLine;
                    iParseOffset++;
                }

                strResponse += Environment.NewLine;

                // Tags are read in the order they appear in the data and are not matched against
                // the 5C list; the loop ends early when a tag, its length byte or its data would
                // run past the end.
                for (int i = 0; i < i16LoadNumber; i++)    //Load time
                {
                    // The two tag bytes and the length byte must all lie inside the array.
                    if (2 + iParseOffset + 2 >= byData.Length)
                        return strResponse;
                    cls_TagStruture TagStr = m_strGetTagsName(byData[2 + iParseOffset].ToString("X2") + byData[2 + iParseOffset + 1].ToString("X2"));

                    strResponse += "Tag:\t\t" + byData[2 + iParseOffset].ToString("X2") + byData[2 + iParseOffset + 1].ToString("X2") +
                        " (" + TagStr.strName + ")";

                    iParseOffset += 2;

                    strResponse += Environment.NewLine;
                    // A single length byte is read, so each tag's data length is taken as 0 to
                    // 255.
                    int iTagLength = Convert.ToInt32(byData[2 + iParseOffset]);
                    strResponse += "Tag Length:\t" + iTagLength.ToString() + Environment.NewLine;

                    strResponse += "Tag Data:\t";

                    // The data runs from the byte after the length for iTagLength bytes; if fewer
                    // remain, the report ends after "Tag Data:".
                    if (2 + iParseOffset + 1 + iTagLength > byData.Length)
                        return strResponse;

                    // Encoding.ASCII turns bytes above 0x7F into '?', and the filler '<' becomes a
                    // space for display.
                    string strExternalData = Encoding.ASCII.GetString(byData, 2 + iParseOffset + 1, iTagLength);

                    strExternalData = strExternalData.Replace("<", " ");

                    // The offset moves onto each data byte before printing it, so it ends on the
                    // last one and the increment after the loop lands on the next tag: with length
                    // 3 at index 10, bytes 11 to 13 print and the next tag starts at 14.
                    for (int j = 0; j < iTagLength; j++)
                    {
                        iParseOffset++;
                        strResponse += byData[2 + iParseOffset].ToString("X2");
                    }
                    // The ASCII form appears in parentheses after the hex only for tags flagged as
                    // text.
                    if (!TagStr.bHexFormat)     //Check string
                        strResponse += " (" + strExternalData + ")";

                    strResponse += Environment.NewLine;
                    iParseOffset++;

                    strResponse += Environment.NewLine;
                }


                return strResponse;
            }

        }


        /// <summary>
        /// Read-only access to the last text built, the same text Shown restores.
        /// </summary>
        public string strResponse
        {
            get { return m_strResponse; }
        }

        /// <summary>
        /// Final step: takes the reply to the read that AnalyzeRead1 built, decodes it and shows
        /// the report.
        /// </summary>
        private void m_vReadData2(object sender, EventArgs e)
        {
            // Detached first so this reply is handled once and a later reply does not rerun this
            // step.
            m_objSDK.DataReceive -= new EventHandler(m_vReadData2);
            byte[] package = m_objSDK.RxData;
            if (package == null)
                return;
            // A frame is accepted only when its total length is the byte at index 2 plus 4; any
            // other size ends the chain silently, since the handler is already detached.
            int iPackageLength = m_objSDK.RxData.Length;

            //Verify correct data
            if (package[2] + 4 != iPackageLength)
                return;


            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            // Index 5 holds the reader status: 0x01 is success, and any other value is shown with
            // the name GetReaderErrorName gives it.
            if (package[5] != 0x01)
            {
                m_strResponse += "Response Error:" + package[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(package[5]);
                m_txtResponse.Text = m_strResponse;
                return;
            }
            else if (package[5] == 0x01)
            {
                // The card's status word sits just before the final byte; anything but 90 00 ends
                // the chain.
                if (package[package.Length - 1 - 2] != 0x90 || package[package.Length - 1 - 1] != 0x00)
                {
                    m_strResponse += "Response Fail" + Environment.NewLine;
                    m_txtResponse.Text = m_strResponse;
                    return;
                }

                m_strResponse += "Response OK" + Environment.NewLine;
                // Copies package[2] - 3 bytes from index 6 up to the second-to-last index, so the
                // 90 00 is included and the final byte is not: with package[2] = 0x0A the frame
                // has 14 bytes and indices 6 to 12 are copied.
                byte[] InputData = new byte[package[2] - 3];

                for (int i = 0; i < package[2] - 3; i++)
                {
                    InputData[i] = package[i + 6];
                }

                byte[] byData = new byte[0];

                // AnalyzeRead2 turns the card reply into the file bytes that are shown as hex and
                // then parsed.
                byData = m_objSDK.AnalyzeRead2(InputData);
                m_strResponse += "Raw Data:" + m_objSDK.ByteArrayToHexString(byData) + Environment.NewLine;

                m_strResponse += AnalyzeEFDG12(byData);
            }

            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Second step: takes the reply to the first read and sends a second read that AnalyzeRead1
        /// builds from it.
        /// </summary>
        private void m_vReadData(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_vReadData);
            byte[] package = m_objSDK.RxData;
            if (package == null)
                return;
            int iPackageLength = m_objSDK.RxData.Length;

            //Verify correct data
            if (package[2] + 4 != iPackageLength)
                return;


            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            // On a reader error the text is shown, and since no next handler is attached the chain
            // ends.
            if (package[5] != 0x01)
            {
                m_strResponse += "Response Error:" + package[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(package[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else if (package[5] == 0x01)
            {
                if (package[package.Length - 1 - 2] != 0x90 || package[package.Length - 1 - 1] != 0x00)
                {
                    m_strResponse += "Response Fail" + Environment.NewLine;
                    m_txtResponse.Text = m_strResponse;
                    return;
                }

                byte[] InputData = new byte[package[2] - 3];

                for (int i = 0; i < package[2] - 3; i++)
                {
                    InputData[i] = package[i + 6];
                }

                // Removed before being added so the final reply is never handled twice, and
                // attached before sending so it is in place when that reply arrives.
                m_objSDK.DataReceive -= new EventHandler(m_vReadData2);
                m_objSDK.DataReceive += new EventHandler(m_vReadData2);
                if (m_objSDK.PassportType == 0)
                    m_objSDK.ISO14443A_APDU(m_objSDK.AnalyzeRead1(InputData));
                else
                    m_objSDK.ISO14443B_APDU(m_objSDK.AnalyzeRead1(InputData));
            }
        }

        /// <summary>
        /// First step: takes the reply to the select and sends the first read.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            byte[] package = m_objSDK.RxData;
            if (package == null)
                return;
            int iPackageLength = m_objSDK.RxData.Length;

            //Verify correct data
            if (package[2] + 4 != iPackageLength)
                return;


            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            if (package[5] != 0x01)
            {
                m_strResponse += "Response Error:" + package[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(package[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else if (package[5] == 0x01)
            {
                if (package[package.Length - 1 - 2] != 0x90 || package[package.Length - 1 - 1] != 0x00)
                {
                    m_strResponse += "Response Fail" + Environment.NewLine;
                    m_txtResponse.Text = m_strResponse;
                    return;
                }

                // Called only after a successful select and before ReadData1 builds the read, so
                // this order is kept.
                m_objSDK.IncreaseSSCWith1();

                m_objSDK.DataReceive -= new EventHandler(m_vReadData);
                // The same remove-then-add as for the other steps, so repeated chains do not stack
                // this handler.
                m_objSDK.DataReceive += new EventHandler(m_vReadData);
                if (m_objSDK.PassportType == 0)
                    m_objSDK.ISO14443A_APDU(m_objSDK.ReadData1());
                else
                    m_objSDK.ISO14443B_APDU(m_objSDK.ReadData1());
            }
        }
    }
}
