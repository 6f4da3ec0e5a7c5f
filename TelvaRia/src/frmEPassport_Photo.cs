/*
 * Shows an electronic passport's photo data group, supplied as a hex string in strPhotoRaw, as a
 * decoded picture plus trees of its header fields. On Load the raw text goes to the Raw Data tab.
 * Analyze_DG_2 then converts the hex to bytes, walks the outer wrapper tags with one running
 * index, fills the biometric header tree and passes the facial record's start index to
 * m_vAnalyzeImage. That method reads the fixed-size header fields, the landmark points and the
 * image header in order, then decodes the remaining bytes as the picture. m_bHasBytes is checked
 * before groups of reads, and any failed check ends parsing silently, leaving already filled
 * controls as they are.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class frmEPassport_Photo : Form
    {
        /// <summary>
        /// Hex text of the photo data group. The caller must set it before the form loads, because
        /// Load both displays and parses it. A null value throws inside HexStringToByteArray.
        /// </summary>
        public string strPhotoRaw;
        public frmEPassport_Photo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Turns each pair of hex digits into one byte, so "7F61" gives { 0x7F, 0x61 }. The length
        /// is halved with integer division, so a trailing odd digit is ignored. Any non-hex pair
        /// makes Convert.ToByte throw a FormatException, which is not caught here.
        /// </summary>
        private byte[] HexStringToByteArray(string strData)
        {
            byte[] byTarget = new byte[(strData.Length / 2)];
            for (int i = 0; i < (strData.Length / 2); i++)
            {
                byTarget[i] = Convert.ToByte(strData.Substring(i * 2, 2), 16);
            }
            return byTarget;
        }
        /// <summary>
        /// True when Count bytes starting at Offset lie inside the array. The test is written as
        /// Offset &lt;= Length - Count so that Offset + Count is never computed and cannot
        /// overflow. With a 10-byte array, offset 6 and count 4 pass (6 &lt;= 6), while offset 7
        /// fails.
        /// </summary>
        private bool m_bHasBytes(byte[] byData, int i32Offset, int i32Count)
        {
            return i32Offset >= 0 && i32Count >= 0 && i32Offset <= byData.Length - i32Count;
        }
        /// <summary>
        /// Concatenates two uppercase hex digits per byte, the inverse of HexStringToByteArray. An
        /// empty array gives a zero-length string.
        /// </summary>
        private string ByteArrayToHexString(byte[] byData)
        {
            string strTarget = "";
            for (int i = 0; i < byData.Length; i++)
            {
                strTarget += byData[i].ToString("X2");
            }
            return strTarget;
        }
        /// <summary>
        /// Walks the outer structure with the single index i32Indx. Each fixed jump assumes the
        /// layout shown below, and the method returns as soon as a tag or marker does not match.
        /// Labels and trees set before that point keep their new values.
        /// </summary>
        private void Analyze_DG_2()
        {
            byte[] byTargetBin = HexStringToByteArray(strPhotoRaw);
            CheckForIllegalCrossThreadCalls = false;

            // Only data whose first byte is 0x75 is parsed. Anything else leaves every control at
            // its designer text.
            if (byTargetBin.Length > 0 && byTargetBin[0] == 0x75)
            {
                labDG2_TagFile.Text = "Tag:" + byTargetBin[0].ToString("X2");
                if (!m_bHasBytes(byTargetBin, 2, 4))
                    return;
                // Byte 1 is never read. The displayed length is bytes 2 and 3 taken big-endian, so
                // 0x12 0x34 gives 4660, shown as "04660".
                int i32DG2Len = byTargetBin[2];

                i32DG2Len <<= 8;
                i32DG2Len += byTargetBin[3];
                labDG2_Len.Text = "Length:" + i32DG2Len.ToString("00000");

                // Bytes 4 and 5 form a big-endian marker that must equal 0x7F61. The earlier check
                // of bytes 2 to 5 covers these reads.
                int i32Indx = 4;
                int i32Marker = byTargetBin[i32Indx];
                i32Marker <<= 8;
                i32Indx++;
                i32Marker += byTargetBin[i32Indx];
                if (i32Marker!=0x7F61)
                    return;
                // Index 5 plus 4 skips bytes 6 to 8 and lands on byte 9, which must hold 0x02.
                i32Indx = i32Indx + 4;
                if (!m_bHasBytes(byTargetBin, i32Indx, 1))
                    return;
                if (byTargetBin[i32Indx] != 0x02)
                    return;
                // Skips the byte after the 0x02 tag, so the image count comes from byte 11. Bytes
                // 12 and 13 must then form 0x7F60; the check for three bytes covers bytes 11 to
                // 13.
                i32Indx += 2;
                if (!m_bHasBytes(byTargetBin, i32Indx, 3))
                    return;
                labDG2_Imgs.Text = "Image Count:" + byTargetBin[i32Indx].ToString("0");
                i32Indx++;
                i32Marker = byTargetBin[i32Indx];
                i32Marker <<= 8;
                i32Indx++;
                i32Marker += byTargetBin[i32Indx];
                if(i32Marker!=0x7F60)
                    return;
                // From the marker's second byte, adding 4 skips three bytes and lands on the 0xA1
                // tag. The byte after that tag is the biometric header template length.
                i32Indx = i32Indx + 4;
                if (!m_bHasBytes(byTargetBin, i32Indx, 2))
                    return;
                if (byTargetBin[i32Indx] != 0xA1)
                    return;
                i32Indx++;
                int i32BHTLen = byTargetBin[i32Indx];

                trvDG2_BHT.Nodes.Clear();
                // Each entry is a tag byte, a length byte and that many data bytes, and i32BHTLen
                // drops by one for each byte consumed. For example, 80 02 01 01 adds "80(ICAO
                // header version)" with child "0101" and uses up 4 bytes. If an entry's data runs
                // past the template length, the counter goes negative and the loop stops.
                while (i32BHTLen > 0)
                {
                    if (!m_bHasBytes(byTargetBin, i32Indx + 1, 2))
                        return;
                    i32Indx++;
                    i32BHTLen--;
                    string strTmp=  m_strGetBHTName(byTargetBin[i32Indx]);
                    trvDG2_BHT.Nodes.Add(byTargetBin[i32Indx].ToString("X2")+"(" + strTmp + ")");
                    i32Indx++;
                    i32BHTLen--;
                    string strData="";
                    int i32DataLen=byTargetBin[i32Indx];
                    if (!m_bHasBytes(byTargetBin, i32Indx + 1, i32DataLen))
                        return;
                    for(int i=0;i<i32DataLen;i++)
                    {
                        i32Indx++;
                        i32BHTLen--;
                        strData +=byTargetBin[i32Indx].ToString("X2");
                    }
                    // The data node is attached to the entry node added just above, which is
                    // always the last node in the tree.
                    trvDG2_BHT.Nodes[(trvDG2_BHT.Nodes.Count-1)].Nodes.Add(strData);
                }
                // The next two bytes, read big-endian, must be 0x5F2E or 0x7F2E. Adding 4 from the
                // second marker byte skips three bytes, so the image analysis starts at the first
                // byte of the facial record.
                if (!m_bHasBytes(byTargetBin, i32Indx + 1, 2))
                    return;
                i32Indx++;
                i32Marker = byTargetBin[i32Indx];
                i32Indx++;
                i32Marker <<= 8;
                i32Marker += byTargetBin[i32Indx];
                if (i32Marker != 0x5F2E && i32Marker!=0x7F2E)
                    return;
                i32Indx = i32Indx + 4;
                m_vAnalyzeImage(byTargetBin, i32Indx);

            }
            
        }

        /// <summary>
        /// Maps a template tag to a display name for the tree. Tags outside 0x80 to 0x88, and 0x84,
        /// which has no case, fall to the default label.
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
        /// <summary>
        /// Reads the facial record sequentially from i32RawInx, advancing the index one byte at a
        /// time. Multi-byte fields are shown as raw hex, and a few are also shown as decimal
        /// values.
        /// </summary>
        private void m_vAnalyzeImage(byte[] byRawData,int i32RawInx)
        {
            // The three trees are cleared before the length check, so a short record leaves them
            // empty. trvDG2_FP is only cleared further down, so an early return here leaves its
            // old contents.
            trvDG12_ImgHdr.Nodes.Clear();
            trvFacailHeader.Nodes.Clear();
            trvFacialInfo.Nodes.Clear();

            // 34 bytes cover every field read before the landmark loop: a 14-byte record header (4
            // + 4 + 4 + 2) and 20 bytes of facial information (4 + 2 + 1 + 1 + 1 + 3 + 2 + 3 + 3).
            if (!m_bHasBytes(byRawData, i32RawInx, 34))
                return;

            string strTmp;

            //---Frmt Identifier
            strTmp = "";
            for (int i = 0; i < 4; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacailHeader.Nodes.Add("Format Identifier");
            trvFacailHeader.Nodes[(trvFacailHeader.Nodes.Count - 1)].Nodes.Add(strTmp);
            //----Version Identifier
            strTmp = "";
            for (int i = 0; i < 4; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacailHeader.Nodes.Add("Version Number");
            trvFacailHeader.Nodes[(trvFacailHeader.Nodes.Count - 1)].Nodes.Add(strTmp);
            //----Record Length

            strTmp = "";
            // Big-endian accumulation that skips the shift after the last byte. 00 00 1A 2B gives
            // 0x1A2B, shown as "00001A2B(6699)".
            UInt32 dwValue = 0;
            for (int i = 0; i < 4; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                dwValue += (byRawData[i32RawInx]);
                i32RawInx++;
                if(i!=3)
                    dwValue <<= 8;
            }
            trvFacailHeader.Nodes.Add("Legnth of Record");
            trvFacailHeader.Nodes[(trvFacailHeader.Nodes.Count - 1)].Nodes.Add(strTmp + "(" + dwValue.ToString() +")");
            
            //---Num of Facial Image

            strTmp = "";
            for (int i = 0; i < 2; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacailHeader.Nodes.Add("Number of Facial Images");
            trvFacailHeader.Nodes[(trvFacailHeader.Nodes.Count - 1)].Nodes.Add(strTmp);

            //---Facial Record Data Length

            strTmp = "";
            dwValue = 0;
            for (int i = 0; i < 4; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                dwValue += (byRawData[i32RawInx]);
                i32RawInx++;
                if (i != 3)
                    dwValue <<= 8;
            }
            trvFacialInfo.Nodes.Add("Fecial Record Data Length");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp + "(" + dwValue.ToString() + ")");
            //-- Numb of Facial Feature Point
            strTmp = "";
            for (int i = 0; i < 2; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            
            // The landmark count is parsed back from its hex text, so "0003" gives 3. It drives
            // the loop over 8-byte landmark entries below.
            int i32FacialPoint = Convert.ToInt32(strTmp, 16);

            trvFacialInfo.Nodes.Add("Number of Landmark Points");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp);
            //----Gender

            strTmp = "";
            for (int i = 0; i < 1; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacialInfo.Nodes.Add("Gender");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp);
            //—---Eye Color

            strTmp = "";
            for (int i = 0; i < 1; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacialInfo.Nodes.Add("Eye Color");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp);
            //---Hair Color

            strTmp = "";
            for (int i = 0; i < 1; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacialInfo.Nodes.Add("Hair Color");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp);
            //---Property Mask

            strTmp = "";
            for (int i = 0; i < 3; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacialInfo.Nodes.Add("Property Mask");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp);

            //---Expression

            strTmp = "";
            for (int i = 0; i < 2; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacialInfo.Nodes.Add("Expression");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp);
            //---Pose Angle
            strTmp = "";
            for (int i = 0; i < 3; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacialInfo.Nodes.Add("Pose Angle");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp);

            //---Pose Angle Uncertainty
            strTmp = "";
            for (int i = 0; i < 3; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvFacialInfo.Nodes.Add("Pose Angle Uncertainty");
            trvFacialInfo.Nodes[(trvFacialInfo.Nodes.Count - 1)].Nodes.Add(strTmp);

            trvDG2_FP.Nodes.Clear();

            // Each landmark is 8 bytes, or 16 hex characters. Characters 0-1 hold the type, 2-3
            // the code, and 4-7, 8-11 and 12-15 the X, Y and Z values. The child indexes 0 to 4
            // rely on the nodes being added in exactly this order. A truncated entry returns
            // before the image header, so that tree stays empty.
            for (int i = 0; i < i32FacialPoint; i++)
            {
                if (!m_bHasBytes(byRawData, i32RawInx, 8))
                    return;
                strTmp = "";
                for (int k = 0; k < 8; k++)
                {
                    strTmp += byRawData[i32RawInx].ToString("X2");
                    i32RawInx++;
                }
                trvDG2_FP.Nodes.Add("Landmark Points:"+i.ToString());
                
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes.Add("Landmark Point Type");
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes[0].Nodes.Add(strTmp.Substring(0,2));
                
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes.Add("Landmark Point Code");
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes[1].Nodes.Add(strTmp.Substring(2, 2));
                
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes.Add("X Coordinate");
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes[2].Nodes.Add(strTmp.Substring(4, 4));
                
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes.Add("Y Coordinate");
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes[3].Nodes.Add(strTmp.Substring(8, 4));
                
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes.Add("Z Coordinate");
                trvDG2_FP.Nodes[(trvDG2_FP.Nodes.Count - 1)].Nodes[4].Nodes.Add(strTmp.Substring(12,4));

            }

            //--1 Face image type
            if (!m_bHasBytes(byRawData, i32RawInx, 12))
                return;
            // The 12 bytes checked above cover the image header: 1 + 1 + 2 + 2 + 1 + 1 + 2 + 2.
            strTmp = "";
            for (int i = 0; i < 1; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Face Image Type");
            trvDG12_ImgHdr.Nodes[(trvDG12_ImgHdr.Nodes.Count - 1)].Nodes.Add(strTmp);
            //--1 Img Data type
            strTmp = "";
            for (int i = 0; i < 1; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Image Data Type");
            trvDG12_ImgHdr.Nodes[(trvDG12_ImgHdr.Nodes.Count - 1)].Nodes.Add(strTmp);
                    //--2 Image width
            strTmp = "";
            // Width and height are two-byte big-endian values, so 01 E0 gives 480.
            dwValue = 0;
            for (int i = 0; i < 2; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                dwValue += (byRawData[i32RawInx]);
                i32RawInx++;
                if (i != 1)
                    dwValue <<= 8;
            }
            trvDG12_ImgHdr.Nodes.Add("Width");
            trvDG12_ImgHdr.Nodes[(trvDG12_ImgHdr.Nodes.Count - 1)].Nodes.Add(strTmp + "(" + dwValue.ToString() + ")");
                    //--2 Image Higth
            strTmp = "";
            dwValue = 0;
            for (int i = 0; i < 2; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                dwValue += (byRawData[i32RawInx]);
                i32RawInx++;
                if (i != 1)
                    dwValue <<= 8;
            }
            trvDG12_ImgHdr.Nodes.Add("High");
            trvDG12_ImgHdr.Nodes[(trvDG12_ImgHdr.Nodes.Count - 1)].Nodes.Add(strTmp + "(" + dwValue.ToString() + ")");
            
                    //--1 Image Color Space
            strTmp = "";
            for (int i = 0; i < 1; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Image Color Space");
            trvDG12_ImgHdr.Nodes[(trvDG12_ImgHdr.Nodes.Count - 1)].Nodes.Add(strTmp);
            //--1 Source Type
            strTmp = "";
            for (int i = 0; i < 1; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Source Type");
            trvDG12_ImgHdr.Nodes[(trvDG12_ImgHdr.Nodes.Count - 1)].Nodes.Add(strTmp);
            //--2 Device Type
            strTmp = "";
            for (int i = 0; i < 2; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Device Type");
            trvDG12_ImgHdr.Nodes[(trvDG12_ImgHdr.Nodes.Count - 1)].Nodes.Add(strTmp);
            //--2 Image Quality
            strTmp = "";
            for (int i = 0; i < 2; i++)
            {
                strTmp += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            trvDG12_ImgHdr.Nodes.Add("Quality");
            trvDG12_ImgHdr.Nodes[(trvDG12_ImgHdr.Nodes.Count - 1)].Nodes.Add(strTmp);

            //----Image Data
            System.IO.Stream s = new System.IO.MemoryStream(byRawData, i32RawInx, byRawData.Length - i32RawInx);
            // Everything from the index to the end of the array is handed to the image decoder.
            // The record and data lengths read earlier do not limit it. The stream is not closed,
            // because Image.FromStream needs its stream open for as long as the image is used.
            Image img;
            try
            {
                // Bytes that are not a recognised image format raise ArgumentException. That case
                // is caught and the picture box stays empty, while the trees keep their filled
                // data.
                img = Image.FromStream(s);
            }
            catch (ArgumentException)
            {
                return;
            }

            pictureBox1.Image = img;



        }

        /// <summary>
        /// Fills the raw text before parsing, so the hex stays visible even when parsing stops
        /// early. A FormatException from a non-hex pair propagates out of Load.
        /// </summary>
        private void frmEPassport_Photo_Load(object sender, EventArgs e)
        {
            txtRaw.Text = strPhotoRaw;
            Analyze_DG_2();
        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void trvDG12_ImgHdr_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void tabPage5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Nothing happens when decoding failed and the picture box has no image.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            if (pictureBox1.Image != null)
            {
                // The photo is saved where the user chooses, as the logs are saved from frmMain.
                SaveFileDialog dlg = new SaveFileDialog();
                // The filter only limits which files the dialog lists. Save always writes JPEG
                // data to the chosen name, whatever extension it has.
                dlg.Filter = "JPEG File|*.jpg";
                if (dlg.ShowDialog() == DialogResult.OK)
                    pictureBox1.Image.Save(dlg.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
    }
}
