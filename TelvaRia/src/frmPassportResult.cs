/*
 * Parses hex-encoded passport data groups handed in through five public text boxes and shows their
 * fields on the tabbed form laid out in the designer part. On Load, each non-empty box is turned
 * into bytes by HexStringToByteArray and walked by its Analyze method. Each Analyze method checks
 * the group's leading tag and length, then moves one running index through the tag–length–value
 * fields, filling labels, the MRZ text box and tree views. DG.11 and DG.12 share the tag table in
 * m_strGetTagsName, which also picks hex or ASCII display. DG.2 names its biometric header tags
 * through m_strGetBHTName and hands the facial record, at a computed offset, to m_vAnalyzeImage,
 * which lists fixed-width header fields and loads the trailing bytes as an image. The text boxes
 * are read only during Load, so they must be filled before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace TelvaRia
{
    public partial class frmPassportResult : Form
    {
        /// <summary>
        /// Holds the DG.COM record as bare hex text. Load reads it once, so a caller sets Text
        /// before showing the form. Left empty, the DG.COM tab keeps its design-time captions.
        /// These boxes are not placed on any tab here and serve only as string holders.
        /// </summary>
        public TextBox txtDG_COM = new TextBox();
        /// <summary>
        /// DG.1 hex text; its MRZ field ends up in txtMRZ.
        /// </summary>
        public TextBox txtDG_1 = new TextBox();
        /// <summary>
        /// DG.11 hex text; its fields become nodes of trvDG11.
        /// </summary>
        public TextBox txtDG_11 = new TextBox();
        /// <summary>
        /// DG.12 hex text; its fields become nodes of trvDG12.
        /// </summary>
        public TextBox txtDG_12 = new TextBox();
        /// <summary>
        /// DG.2 hex text; it feeds the biometric header tree, the image header tree, the feature
        /// point tree and pictureBox1.
        /// </summary>
        public TextBox txtDG_2 = new TextBox();

        public frmPassportResult()
        {
            // Builds the controls and hooks the Load and Shown handlers, so it must run before any
            // Analyze method writes to a label.
            InitializeComponent();
        }

        /// <summary>
        /// Each analyzer writes only to its own tab's controls, so their order does not change what
        /// is shown. If one throws, for example on malformed hex, Load stops and the analyzers
        /// after it do not run.
        /// </summary>
        private void frmPassportResult_Load(object sender, EventArgs e)
        {
            if (txtDG_COM.Text != "") Analyze_DG_COM();
            if (txtDG_1.Text != "") Analyze_DG_1();
            if (txtDG_2.Text != "") Analyze_DG_2();
            if (txtDG_11.Text != "") Analyze_DG_11();
            if (txtDG_12.Text != "") Analyze_DG_12();
        }

        /// <summary>
        /// Wired to Shown in the designer part; it has no body, so showing the form adds no work
        /// beyond Load.
        /// </summary>
        private void frmPassportResult_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads two characters per byte as base 16, e.g. "5F01" becomes {0x5F, 0x01}. Integer
        /// division drops a trailing odd character, so "ABC" gives only {0xAB}. A pair that is not
        /// hex makes Convert.ToByte throw FormatException, so the input must be bare digits with no
        /// separators.
        /// </summary>
        byte[] HexStringToByteArray(string strData)
        {
            byte[] byConvertedBytes = new byte[strData.Length / 2];
            for (int i = 0; i < (strData.Length / 2); i++)
            {
                byConvertedBytes[i] = Convert.ToByte(strData.Substring(i * 2, 2), 16);
            }
            return byConvertedBytes;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, e.g. {0x5F, 0x01} gives "5F01". An empty
        /// array gives "".
        /// </summary>
        string ByteArrayToHexString(byte[] byData)
        {
            string strData = "";
            for (int i = 0; i < byData.Length; i++)
            {
                strData += byData[i].ToString("X2");
            }
            return strData;
        }


        /// <summary>
        /// Expects group tag 0x60 with a one-byte length, then optional 5F01 and 5F36 ASCII fields
        /// and a required 5C tag list. If the first byte is not 0x60, it returns without touching
        /// any label.
        /// </summary>
        private void Analyze_DG_COM()
        {
            byte[] byData = HexStringToByteArray(txtDG_COM.Text);
            int iInx = 0;

            Control.CheckForIllegalCrossThreadCalls = false;
            //Data Group Header
            if (byData[0] != 0x60)
            {
                return;
            }
            labDGCOM_TagFile.Text = "Tag:" + byData[0].ToString("X2");
            // Only the short length form is accepted: byte 1 must equal the bytes after it. A
            // 24-byte record needs byData[1] = 0x16 (22). A record using the 81 or 82 form shows
            // "Length:Fail" here.
            if (byData[1] != (byData.Length - 2))
            {
                labDGCOM_Len.Text = "Length:Fail";
                return;
            }
            else
            {
                // The "00" format prints decimal with at least two digits, so 0x16 shows as "22".
                labDGCOM_Len.Text = "Length:" + byData[1].ToString("00");
                iInx = 2;
                // Builds a big-endian two-byte tag, so bytes 5F 01 give 0x5F01. The index ends on
                // the length byte.
                int i32Tag = byData[iInx]; i32Tag <<= 8; iInx++; i32Tag += byData[iInx]; iInx++;
                int iTagListLen;
                if (i32Tag == 0x5f01)
                {
                    labDGCOM_5F01.Text = "Tag(LDS Version):" + i32Tag.ToString("X4");
                    // A single length byte gives the count of ASCII bytes that follow. The index
                    // then moves past the value, so the next tag read starts just after it.
                    iTagListLen = byData[iInx];
                    labDGCOM_5F01_Len.Text = "Length:" + byData[iInx].ToString("00");
                    iInx++;
                    labDGCOM_5F01_Data.Text = "Data(ASCII):";
                    labDGCOM_5F01_Data.Text += System.Text.Encoding.ASCII.GetString(byData, iInx, iTagListLen);
                    iInx += iTagListLen;
                }

                // This read runs whether or not 5F01 matched, and it advances the index by two
                // bytes either way.
                i32Tag = byData[iInx]; i32Tag <<= 8; iInx++; i32Tag += byData[iInx]; iInx++;

                if (i32Tag == 0x5f36)
                {
                    labDGCOM_5F36.Text = "Tag(Unicode Version):" + i32Tag.ToString("X4");
                    iTagListLen = byData[iInx];
                    labDGCOM_5F36_Len.Text = "Length:" + byData[iInx].ToString("00");
                    iInx++;
                    labDGCOM_5F36_Data.Text = "Data(ASCII):";
                    labDGCOM_5F36_Data.Text += System.Text.Encoding.ASCII.GetString(byData, iInx, iTagListLen);
                    iInx += iTagListLen;
                }

                // The tag list is required. Without 0x5C at this index, parsing stops and the 5C
                // labels keep their design-time text.
                if (byData[iInx] != 0x5c) return;
                labDGCOM_5C.Text = "Tag(Tag List):" + byData[iInx].ToString("X2"); iInx++;
                labDGCOM_5C_Len.Text = "Length:" + byData[iInx].ToString("00");
                iTagListLen = byData[iInx]; iInx++;
                labDGCOM_5C_Data.Text = "Data(Hex):";
                string strTagList = "";
                // Appends each listed byte to the label followed by a space, e.g. "Data(Hex):61 75
                // 6B ".
                for (int i = 0; i < iTagListLen; i++)
                {
                    strTagList += byData[iInx].ToString("X2");
                    labDGCOM_5C_Data.Text += byData[iInx].ToString("X2") + " ";
                    iInx++;
                }
            }
        }

        /// <summary>
        /// Expects group tag 0x61 with a one-byte length and an MRZ field under tag 5F1F, which is
        /// copied as ASCII into the multiline txtMRZ.
        /// </summary>
        private void Analyze_DG_1()
        {
            byte[] byData = HexStringToByteArray(txtDG_1.Text);
            int iInx = 0;

            Control.CheckForIllegalCrossThreadCalls = false;
            if (byData[0] != 0x61)
            {
                return;
            }
            labDG1_TagFile.Text = "Tag:" + byData[0].ToString("X2");
            // This is the same short-form length check as DG.COM, so a record with a length above
            // 127 shows "Length:Fail".
            if (byData[1] != (byData.Length - 2))
            {
                labDG1_Len.Text = "Length:Fail";
                return;
            }
            else
            {
                labDG1_Len.Text = "Length:" + byData[1].ToString("00");
                iInx = 2;
                int i32Tag = byData[iInx]; i32Tag <<= 8; iInx++; i32Tag += byData[iInx]; iInx++;
                // Only 5F1F is handled. Any other tag leaves txtMRZ and the 5F1F labels unchanged.
                if (i32Tag == 0x5f1f)
                {
                    labDG1_5F1F.Text = "Tag(MRZ Data):" + i32Tag.ToString("X4");
                    int iMRZ_Len = byData[iInx];
                    labDG1_5F1F_Len.Text = "Length:" + byData[iInx].ToString("00");
                    iInx++;
                    labDG1_5F1F_Data.Text = "Data(ASCII)";
                    // ASCII decoding turns any byte above 0x7F into '?'.
                    txtMRZ.Text = System.Text.Encoding.ASCII.GetString(byData, iInx, iMRZ_Len);
                    iInx += iMRZ_Len;
                }
            }
        }

        /// <summary>
        /// Expects group tag 0x6B, then a 5C tag list whose length sets how many fields follow. An
        /// optional A0 header and an optional 02 name count come next, then that many fields, each
        /// with a two-byte tag, a one-byte length and a value. Each field becomes a tree node with
        /// one child holding its value.
        /// </summary>
        private void Analyze_DG_11()
        {
            byte[] byData = HexStringToByteArray(txtDG_11.Text);
            int iInx = 0;

            Control.CheckForIllegalCrossThreadCalls = false;
            if (byData[0] != 0x6b)
            {
                return;
            }
            labDG11_TagFile.Text = "Tag:" + byData[0].ToString("X2");
            // A length of more than 127 bytes follows 81 or 82 in one or two more bytes.
            int iLengthBytes = byData[1] == 0x81 ? 1 : byData[1] == 0x82 ? 2 : 0;
            // For 6B 82 01 20 the result is iLengthBytes = 2 and iLength = 0x0120 = 288, so the
            // array must hold 292 bytes. For 6B 3C it is 60, so the array must hold 62.
            int iLength = iLengthBytes == 0 ? byData[1] : iLengthBytes == 1 ? byData[2] : (byData[2] << 8) | byData[3];
            if (iLength != (byData.Length - 2 - iLengthBytes))
            {
                labDG11_Len.Text = "Length:Fail";
                return;
            }
            else
            {
                labDG11_Len.Text = "Length:" + iLength.ToString("00");
                //Get Tag List
                iInx = 2 + iLengthBytes;
                // The index now sits just past the length field. A missing 5C ends parsing with
                // only the tag and length shown.
                if (byData[iInx] != 0x5C) return;
                iInx++;
                // Each listed tag is two bytes, so the list length is halved: 0x0A gives 5 tags.
                // An odd length rounds down.
                int iTagNums = byData[iInx] / 2;
                labDG11_TagsCount.Text = "Tags Count:" + iTagNums.ToString();
                // Skips the list's length byte and its tag bytes: 5 tags move the index 11 bytes,
                // onto the first byte after the list.
                iInx += iTagNums * 2 + 1;
                if (byData[iInx] == 0xa0)
                {
                    iInx++;
                    // Shows the byte after A0, its length, in decimal with three digits, e.g. 0x10
                    // gives "016". Only the tag and length byte are skipped, so the A0 contents
                    // are read next as ordinary fields.
                    labDG11_A0.Text = "Content-specific constructed data object of names:" + byData[iInx].ToString("000");
                    iInx++;
                }
                if (byData[iInx] == 0x02)
                {
                    iInx += 2;
                    // Skips the 02 tag and its length byte and takes the count from one byte, so
                    // 02 01 03 shows "03".
                    labDG11_Names.Text = "Number of other names:" + byData[iInx].ToString("00");
                    iInx++;
                }

                //Get Tags
                trvDG11.Nodes.Clear();
                // Reads exactly iTagNums consecutive fields in stored order. The tag list bytes
                // themselves are not consulted, only their count.
                for (int i = 0; i < iTagNums; i++)
                {
                    int i32Tag = byData[iInx]; i32Tag <<= 8; 
                    iInx++; i32Tag += byData[iInx]; iInx++;
                    //Get Tag Length
                    int iTagLen = byData[iInx]; iInx++;
                    // The lookup key is the tag as four uppercase hex digits, which is how the
                    // case labels are written, e.g. "5F10".
                    cls_TagStruture objTag = m_strGetTagsName(i32Tag.ToString("X4"));
                    // The root node reads like "5F10(Personal Number)". The value child is then
                    // added under the last node in the collection, which is this one.
                    trvDG11.Nodes.Add(i32Tag.ToString("X4") + "(" + objTag.strName + ")");
                    //Get Tag Values
                    if (objTag.bHexFormat == true)
                    {
                        string strHexData = "";
                        for (int j = 0; j < iTagLen; j++)
                            strHexData += byData[iInx + j].ToString("X2");
                        // Hex values are joined with no spaces, so 19 80 01 02 shows "19800102".
                        trvDG11.Nodes[trvDG11.Nodes.Count - 1].Nodes.Add(strHexData);
                    }
                    else
                    {
                        string strASCIIData = System.Text.Encoding.ASCII.GetString(byData, iInx, iTagLen);
                        // Turns '<' filler into spaces, so "SMITH<<JOHN" shows as "SMITH  JOHN".
                        strASCIIData = strASCIIData.Replace("<", " ");
                        trvDG11.Nodes[trvDG11.Nodes.Count - 1].Nodes.Add(strASCIIData);
                    }
                    // Moves past the value so the next iteration starts on the following tag.
                    iInx += iTagLen;
                }
            }
        }

        /// <summary>
        /// Walks the record exactly as Analyze_DG_11 does, but expects group tag 0x6C and writes to
        /// the DG.12 tab's labels and trvDG12.
        /// </summary>
        private void Analyze_DG_12()
        {
            byte[] byData = HexStringToByteArray(txtDG_12.Text);
            int iInx = 0;

            Control.CheckForIllegalCrossThreadCalls = false;
            if (byData[0] != 0x6c)
            {
                return;
            }
            labDG12_TagFile.Text = "Tag:" + byData[0].ToString("X2");
            // A length of more than 127 bytes follows 81 or 82 in one or two more bytes.
            int iLengthBytes = byData[1] == 0x81 ? 1 : byData[1] == 0x82 ? 2 : 0;
            // The long-form handling matches DG.11: with 6C 81 90, iLength is 0x90 = 144 and the
            // array must hold 147 bytes.
            int iLength = iLengthBytes == 0 ? byData[1] : iLengthBytes == 1 ? byData[2] : (byData[2] << 8) | byData[3];
            if (iLength != (byData.Length - 2 - iLengthBytes))
            {
                labDG12_Len.Text = "Length:Fail";
                return;
            }
            else
            {
                labDG12_Len.Text = "Length:" + iLength.ToString("00");
                //Get Tag List
                iInx = 2 + iLengthBytes;
                if (byData[iInx] != 0x5C) return;
                iInx++;
                int iTagNums = byData[iInx] / 2;
                labDG12_TagsCount.Text = "Tags Count:" + iTagNums.ToString();
                iInx += iTagNums * 2 + 1;
                if (byData[iInx] == 0xa0)
                {
                    iInx++;
                    labDG12_A0.Text = "Content-specific constructed data object of names:" + byData[iInx].ToString("000");
                    iInx++;
                }
                if (byData[iInx] == 0x02)
                {
                    iInx += 2;
                    labDG12_Names.Text = "Number of other names:" + byData[iInx].ToString("00");
                    iInx++;
                }
                //Get Tags
                trvDG12.Nodes.Clear();
                for (int i = 0; i < iTagNums; i++)
                {
                    int i32Tag = byData[iInx]; i32Tag <<= 8;
                    iInx++; i32Tag += byData[iInx]; iInx++;
                    //Get Tag Length
                    int iTagLen = byData[iInx]; iInx++;
                    // Names come from the same table as DG.11. A DG.12 tag not listed there shows
                    // as "Unknow" with its value in hex.
                    cls_TagStruture objTag = m_strGetTagsName(i32Tag.ToString("X4"));
                    trvDG12.Nodes.Add(i32Tag.ToString("X4") + "(" + objTag.strName + ")");
                    //Get Tag Values
                    if (objTag.bHexFormat == true)
                    {
                        string strHexData = "";
                        for (int j = 0; j < iTagLen; j++)
                            strHexData += byData[iInx + j].ToString("X2");
                        trvDG12.Nodes[trvDG12.Nodes.Count - 1].Nodes.Add(strHexData);
                    }
                    else
                    {
                        string strASCIIData = System.Text.Encoding.ASCII.GetString(byData, iInx, iTagLen);
                        strASCIIData = strASCIIData.Replace("<", " ");
                        trvDG12.Nodes[trvDG12.Nodes.Count - 1].Nodes.Add(strASCIIData);
                    }
                    iInx += iTagLen;
                }
            }
        }

        /// <summary>
        /// Pairs a field's display name with a flag that chooses hex digits (true) or ASCII text
        /// (false) for its value.
        /// </summary>
        class cls_TagStruture
        {
            public string strName;
            public bool bHexFormat;

            public cls_TagStruture() { }
        }

        /// <summary>
        /// Returns a new instance on each call. Any key not in the switch falls to the default,
        /// "Unknow" in hex form, so an unlisted field is still shown byte for byte.
        /// </summary>
        private cls_TagStruture m_strGetTagsName(string strFileNumber)
        {
            cls_TagStruture strTagStruct = new cls_TagStruture();
            switch (strFileNumber)
            {
                case "5F0F":
                    strTagStruct.strName = "Other name formatted";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F10":
                    strTagStruct.strName = "Personal Number";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F2B":
                    strTagStruct.strName = "Birthday";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F11":
                    strTagStruct.strName = "Place Of Birth";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F42":
                    strTagStruct.strName = "Permanent address";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F12":
                    strTagStruct.strName = "Telephone";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F13":
                    strTagStruct.strName = "Profession";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F14":
                    strTagStruct.strName = "Title";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F15":
                    strTagStruct.strName = "Personal summary";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F16":
                    strTagStruct.strName = "Proof of citizenship";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F17":
                    strTagStruct.strName = "Other valid TD numbers";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F18":
                    strTagStruct.strName = "Custody information";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F19":
                    strTagStruct.strName = "Issuing authority";
                    strTagStruct.bHexFormat = false;
                    break;
                case "5F26":
                    strTagStruct.strName = "Date of issue";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F1A":
                    strTagStruct.strName = "Name of other person formatted";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F1B":
                    strTagStruct.strName = "Endorsements, observations";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F1C":
                    strTagStruct.strName = "Tax/Exit requirements";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F1D":
                    strTagStruct.strName = "Image of front of document";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F1E":
                    strTagStruct.strName = "Image of rear of document";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F55":
                    strTagStruct.strName = "Date and time of document personalization";
                    strTagStruct.bHexFormat = true;
                    break;
                case "5F56":
                    strTagStruct.strName = "Serial number of personalization system";
                    strTagStruct.bHexFormat = true;
                    break;
                default:
                    strTagStruct.strName = "Unknow";
                    strTagStruct.bHexFormat = true;
                    break;
            }

            return strTagStruct;
        }

        /// <summary>
        /// Reads DG.2 at fixed offsets: group tag 0x75, a two-byte length, 7F61, an image count,
        /// 7F60, an A1 biometric header, then a 5F2E or 7F2E block handed to m_vAnalyzeImage. Each
        /// skip after 7F61, 7F60 and the image tag assumes a three-byte length (82 plus two bytes).
        /// Any failed tag check returns and leaves the rest of the tab unchanged.
        /// </summary>
        private void Analyze_DG_2()
        {
            byte[] byData = HexStringToByteArray(txtDG_2.Text);
            int iInx = 0;

            Control.CheckForIllegalCrossThreadCalls = false;
            if (byData[0] != 0x75)
            {
                return;
            }
            labDG2_TagFile.Text = "Tag:" + byData[0].ToString("X2");
             // Byte 1 is not examined, and bytes 2–3 are read as a big-endian length. For 75 82 3A
             // 10 that is 0x3A10 = 14864, shown as "14864" through the five-digit format.
             int iLen = byData[2];
             iLen <<= 8;
             iLen += byData[3];
             labDG2_Len.Text = "Length:" + iLen.ToString("00000");

             iInx = 4;
             // The tag sits at bytes 4–5. The index is left on the tag's second byte.
             int i32Tag = byData[iInx]; i32Tag <<= 8; iInx++; i32Tag += byData[iInx];
             if (i32Tag != 0x7f61) return;
             // Adding 4 skips the second tag byte and three length bytes, which puts the index at
             // 9.
             iInx += 4;
             // Expects 0x02, the integer holding the image count. Adding 2 skips its tag and
             // length byte, so the count is read from index 11.
             if (byData[iInx] != 0x02) return;
             iInx += 2;
             labDG2_Imgs.Text = "Image Count:" + byData[iInx].ToString("0");
             iInx++;

             // The 7F60 tag sits at indexes 12–13. The next +4 puts the index at 17, where A1 must
             // be.
             i32Tag = byData[iInx]; i32Tag <<= 8; iInx++; i32Tag += byData[iInx];
             if (i32Tag != 0x7f60) return;
             iInx += 4;
             if (byData[iInx] != 0xa1) return;
             iInx++;
             // iBHT counts the A1 content bytes still unread and drops by one each time the index
             // advances. For A1 0B 80 02 01 01 81 01 02 87 02 01 01 the loop makes nodes 80, 81
             // and 87 and ends when iBHT reaches 0.
             int iBHT= byData[iInx];
             trvDG2_BHT.Nodes.Clear();
             while (iBHT > 0)
             {
                 // Moves from the previous byte (the A1 length, or the last value byte) onto the
                 // next tag.
                 iInx++; iBHT--;
                 string strName = m_strGetBHTName(byData[iInx]);
                 trvDG2_BHT.Nodes.Add(byData[iInx].ToString("X2")+"("+strName+")");
                 iInx++; iBHT--;
                 string strValues = "";
                 int iDatasLen = byData[iInx];
                 for (int i = 0; i < iDatasLen; i++)
                 {
                     iInx++; iBHT--;
                     strValues += byData[iInx].ToString("X2");
                 }
                 // Value bytes are joined as hex with no spaces. A zero-length value adds an empty
                 // child node.
                 trvDG2_BHT.Nodes[trvDG2_BHT.Nodes.Count - 1].Nodes.Add(strValues);
             }
             //Fetch Image Data Group Header
             iInx++;
             // After the loop the index sits on the last header byte. The increment above moves it
             // onto the image block's first tag byte.
             i32Tag = byData[iInx];
             iInx++;
             i32Tag <<= 8;
             i32Tag += byData[iInx];
             if (i32Tag != 0x5F2E && i32Tag != 0x7F2E) return;

             // Skips the second tag byte and three length bytes, which lands on the first byte of
             // the facial record.
             iInx += 4;

             // Passes the whole array and a start position; the image fields are read from there
             // on.
             m_vAnalyzeImage(byData, iInx);
        }

        /// <summary>
        /// Reads fixed-width fields from i32RawInx and adds each as a hex-string node: a 14-byte
        /// record header, 20 bytes of facial information, 8 bytes per feature point, 12 bytes of
        /// image information, then the image bytes to the array's end. With 2 feature points, the
        /// image starts 14+20+16+12 = 62 bytes after the start index.
        /// </summary>
        private void m_vAnalyzeImage(byte[] byRawData, int i32RawInx)
        {
            // Clearing first keeps the tree to the nodes of this record only.
            trvDG12_ImgHdr.Nodes.Clear();
            //Get Form at identifier
            string strData = "";
            int inx;
            // inx only counts bytes within a field; the running position is i32RawInx.
            for (inx = 0; inx < 4; inx ++) 
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Form at identifier");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Get Version Number
            strData = "";
            for (inx = 0; inx < 4; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Version Number");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            //Legnth of Record
            strData = "";
            for (inx = 0; inx < 4; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Legnth of Record");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            //Number of Facial Images
            strData = "";
            for (inx = 0; inx < 2; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Number of Facial Images");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            //Fecial Record Data Length
            strData = "";
            for (inx = 0; inx < 4; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Fecial Record Data Length");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            //No of Feature Points
            strData = "";
            for (inx = 0; inx < 2; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            // Parses the two bytes as one base-16 number, so "0003" gives 3. This count sets how
            // many 8-byte points are read and so where the image information begins.
            int iFPNums = Convert.ToInt32(strData, 16);
            trvDG12_ImgHdr.Nodes.Add("Number of Feature Points");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            //Gender
            strData = "";
            for (inx = 0; inx < 1; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Gender");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Eye Color
            strData = "";
            for (inx = 0; inx < 1; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Eye Color");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Hair Color
            strData = "";
            for (inx = 0; inx < 1; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Hair Color");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Propert Mask
            strData = "";
            for (inx = 0; inx < 3; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Property Mask");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Expression
            strData = "";
            for (inx = 0; inx < 2; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Expression");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Pose Angle
            strData = "";
            for (inx = 0; inx < 3; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Pose Angle");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Pose Angle Uncertainty
            strData = "";
            for (inx = 0; inx < 3; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Pose Angle Uncertainty");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);


            //Fetch Feature Points
            trvDG2_FP.Nodes.Clear();
            // Each point is shown as 16 hex digits under a numbered node. A count of zero adds no
            // nodes and consumes no bytes.
            for (int i = 0; i < iFPNums; i++)
            {
                strData = "";
                for (inx = 0; inx < 8; inx++)
                {
                    strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
                }
                trvDG2_FP.Nodes.Add("Feature Points:" + i.ToString());
                trvDG2_FP.Nodes[trvDG2_FP.Nodes.Count - 1].Nodes.Add(strData);
            }
            
            //Face Image Type
            strData = "";
            for (inx = 0; inx < 1; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            // The image information fields continue in the same header tree, after the facial
            // information fields.
            trvDG12_ImgHdr.Nodes.Add("Face Image Type");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Image Data Type
            strData = "";
            for (inx = 0; inx < 1; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Image Data Type");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Width
            strData = "";
            for (inx = 0; inx < 2; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Width");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //High
            strData = "";
            for (inx = 0; inx < 2; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("High");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Image Color Space
            strData = "";
            for (inx = 0; inx < 1; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Image Color Space");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Source Type
            strData = "";
            for (inx = 0; inx < 1; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Source Type");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Device Type
            strData = "";
            for (inx = 0; inx < 2; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Device Type");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            //Quality
            strData = "";
            for (inx = 0; inx < 2; inx++)
            {
                strData += byRawData[i32RawInx].ToString("X2"); i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Quality");
            trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            //Get Image Datas
            Stream ms = new MemoryStream(byRawData, i32RawInx, byRawData.Length - i32RawInx);
            // GDI+ reads JPEG but not JPEG 2000: a format it cannot read throws ArgumentException
            // and leaves the picture box empty, as in frmEPassport_Photo.
            Image returnImage;
            try
            {
                // The stream covers every byte from the current position to the array's end, so
                // anything after the image would become part of it.
                returnImage = Image.FromStream(ms);
            }
            catch (ArgumentException)
            {
                return;
            }
            // Assigned only when decoding succeeds, so a failed decode leaves any earlier image in
            // place.
            pictureBox1.Image = returnImage;
        }

        /// <summary>
        /// Maps a one-byte biometric header tag to a display name. Tags 80–83 and 85–88 are named;
        /// any other value, 84 included, gives "Unknow".
        /// </summary>
        private string m_strGetBHTName(byte bTagValue)
        {
            string strName = "";
            switch (bTagValue)
            {
                case 0x80:
                    strName = "ICAO header version";
                    break;
                case 0x81:
                    strName = "Biometric type";
                    break;
                case 0x82:
                    strName = "Biometric subtype";
                    break;
                case 0x83:
                    strName = "Creation date and time";
                    break;
                case 0x85:
                    strName = "Validity period";
                    break;
                case 0x86:
                    strName = "PID";
                    break;
                case 0x87:
                    strName = "Format owner";
                    break;
                case 0x88:
                    strName = "Format type";
                    break;
                default:
                    strName = "Unknow";
                    break;
            }
            return strName;
        }

    }
}
