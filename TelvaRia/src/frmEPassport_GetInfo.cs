/*
 * Reads an electronic passport through m_objSDK and shows the files it holds. A click on the send
 * button starts a chain of DataReceive handlers. Each handler removes itself, checks the reply
 * with Special_Result and the card status bytes, subscribes the next handler and sends the next
 * command through the APDU call of the checked protocol. The chain selects an application, gets an
 * 8-byte challenge, authenticates with keys derived from the passport number and dates typed on
 * the form, then reads the common file. m_vExecuteFile walks that file's tag list one file at a
 * time. Session keys, the sequence counter and m_byReadData are shared by all the handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace TelvaRia
{
    public partial class frmEPassport_GetInfo : Form
    {
        /// <summary>
        /// Reader object set by the host form. Every command in the chain goes through it, and each
        /// reply is read back from its RxData property inside a DataReceive handler.
        /// btnSendCommmand_Click does nothing while this is null.
        /// </summary>
        public ObvaRa.cls_MP_SDK m_objSDK;
        /// <summary>
        /// Last status text written to the response box. frmEPassport_GetInfo_Shown copies it back
        /// into m_txtResponse so the text survives when the form is shown again.
        /// </summary>
        string m_strResponse = "";
        /// <summary>
        /// Pairs a display name with how the value is printed. Analyze_DG_11 and Analyze_DG_12
        /// print hex digits when bHexFormat is true, and ASCII with every '&lt;' turned into a
        /// space when it is false.
        /// </summary>
        private class cls_TagStruture
        {
            public string strName;
            public bool bHexFormat;
        }

        /// <summary>
        /// Total byte count of the file being read: its tag byte plus its length field plus its
        /// content. A Read1 handler sets it from the first four decrypted bytes, and the matching
        /// Read2 handler uses it to cut the assembled file out of m_byReadData.
        /// </summary>
        int m_i32ReadDataSize = 0;
        /// <summary>
        /// Assembly buffer for one file. Read1 handlers put the file's first 4 bytes at indices
        /// 0..3 and Read2 handlers put the rest from index 4 on. The DG.2 chunk handler reuses it
        /// from index 0 for each chunk, so its 256 bytes limit how much any one step can place in
        /// it.
        /// </summary>
        byte[] m_byReadData = new byte[256];
        /// <summary>
        /// Tag bytes copied from the common file's tag list by Analyze_DG_COM. m_vExecuteFile turns
        /// each tag into a file to select.
        /// </summary>
        byte[] m_byTagList;
        /// <summary>
        /// Position of the next tag in m_byTagList. Analyze_DG_COM resets it to 0. m_vExecuteFile
        /// advances it before sending a select, so a file's last read handler only has to call
        /// m_vExecuteFile again to reach the next tag.
        /// </summary>
        private int m_i32TagListInx;
        
        /// <summary>
        /// Response box owned by the host. Only the Shown handler checks it for null; every handler
        /// in the chain writes to it directly, so the host must set it before the send button is
        /// clicked.
        /// </summary>
        public RichTextBox m_txtResponse;
        // ePassport
        byte[] KSenc = new byte[16];
        /// <summary>
        /// KSenc and KSmac hold the two 16-byte keys that Authenticate1 derives from the MRZ
        /// string. KSenc encrypts the authenticate data and, in Authenticate2, decrypts the card's
        /// answer. KSmac signs the authenticate data.
        /// </summary>
        byte[] KSmac = new byte[16];
        /// <summary>
        /// Session keys derived in Authenticate2. byKS_ENC encrypts the select data and decrypts
        /// every file reply. byKS_MAC signs every select and read command.
        /// </summary>
        byte[] byKS_ENC = new byte[16];
        byte[] byKS_MAC = new byte[16];

        /// <summary>
        /// Read-only view of m_strResponse so the host can fetch the last status text.
        /// </summary>
        public string strResponse
        {
            get
            {
                return m_strResponse;
            }
        }

        /// <summary>
        /// Builds the 24-character key string from the form: passport number (9) plus its check
        /// digit, birth date YYMMDD plus its digit, and expiry date plus its digit. It rewrites the
        /// text boxes as it goes: the number is upper-cased and padded, and a one-digit month or
        /// day gets a leading zero. It returns "" when either year is not exactly four characters.
        /// With the form's defaults, A12345678 / 1990-1-1 / 2030-1-1, it returns
        /// A12345678490010113001019.
        /// </summary>
        string GetMRZ_Info()
        {
            int i;
            string strMRZ="";
            int i32Sum=0;

            byte[] byValue = new byte[9];
            // Weights 7, 3, 1 repeat across the characters, so positions 0, 3 and 6 weigh 7,
            // positions 1, 4 and 7 weigh 3, and positions 2, 5 and 8 weigh 1.
            byte[] byValueMul = new byte[] { 7, 3, 1 };

            // Get the insert information
            this.txtPassportNo.Text = this.txtPassportNo.Text.ToUpper();
            // Pads the number to nine characters with '<'. The checksum loop counts '<' as 0, so a
            // shorter number such as A1234 becomes A1234<<<< and still yields exactly nine values.
            for (i = this.txtPassportNo.Text.Length; i < 9; i++)
                this.txtPassportNo.Text += "<";
            // A year that is not four characters ends the build with an empty string.
            // Authenticate1 does not check for this and hashes whatever it gets.
            if (this.txtBirthYear.Text.Length != 4)
                return "";
            else
            {
                // Adds a single leading zero, so "1" becomes "01". Only the year lengths stop the
                // build; the month and day lengths are not checked again after this step.
                if (this.txtBirthMonth.Text.Length != 2)
                    this.txtBirthMonth.Text = "0" + this.txtBirthMonth.Text;
                if (this.txtBirthDay.Text.Length != 2)
                    this.txtBirthDay.Text = "0" + this.txtBirthDay.Text;
                // The expiry year follows the same rule as the birth year: four characters or an
                // empty result. The month and day padding below works the same way as for the
                // birth date.
                if (this.txtExpiryYear.Text.Length != 4)
                    return "";
                else
                {
                    if (this.txtExpiryMonth.Text.Length != 2)
                        this.txtExpiryMonth.Text = "0" + this.txtExpiryMonth.Text;
                    if (this.txtExpiryDay.Text.Length != 2)
                        this.txtExpiryDay.Text = "0" + this.txtExpiryDay.Text;

                    // check the Document No. and get the check sum value
                    byValue=System.Text.Encoding.ASCII.GetBytes(this.txtPassportNo.Text);
                    // Turns each character into its checksum value. Digits '0'..'9' map to 0..9.
                    // Letters 'A'..'Z' map to 10..35 (0x41 - 0x37 = 10). Anything else, including
                    // '<', maps to 0.
                    for (i = 0; i < 9; i++)
                    {
                        if (byValue[i] >= 0x30 && byValue[i] <= 0x39)
                            byValue[i] -= 0x30; // 0~9
                        else if (byValue[i] >= 0x41 && byValue[i] <= 0x5A)
                            byValue[i] -= 0x37; // A~Z
                        else
                            byValue[i] = 0x00; // <
                    }
            

                    // Weighted sum kept modulo 10. For A12345678 the values are
                    // 10,1,2,3,4,5,6,7,8, the products are 70+3+2+21+12+5+42+21+8 = 184, and the
                    // check digit is 4.
                    i32Sum = 0;
                    i32Sum += byValue[0] * byValueMul[0];
                    i32Sum += byValue[1] * byValueMul[1];
                    i32Sum += byValue[2] * byValueMul[2];
                    i32Sum += byValue[3] * byValueMul[0];
                    i32Sum += byValue[4] * byValueMul[1];
                    i32Sum += byValue[5] * byValueMul[2];
                    i32Sum += byValue[6] * byValueMul[0];
                    i32Sum += byValue[7] * byValueMul[1];
                    i32Sum += byValue[8] * byValueMul[2];
                    i32Sum = i32Sum % 10;

                    // Check the date of birth and get th check sum value
                    byValue = System.Text.Encoding.ASCII.GetBytes(this.txtBirthYear.Text.Substring(2, 2) + this.txtBirthMonth.Text + this.txtBirthDay.Text);
                    // Same character mapping for the six-character birth date built from the last
                    // two digits of the year, then the month and day. For 1990-01-01 the input is
                    // "900101".
                    for (i = 0; i < 6; i++)
                    {
                        if (byValue[i] >= 0x30 && byValue[i] <= 0x39)
                            byValue[i] -= 0x30; // 0~9
                        else if (byValue[i] >= 0x41 && byValue[i] <= 0x5A)
                            byValue[i] -= 0x37; // A~Z
                        else
                            byValue[i] = 0x00; // <
                    }
                    // Birth-date check digit. For "900101" the sum is 9*7 + 0*3 + 0*1 + 1*7 + 0*3
                    // + 1*1 = 71, giving 1.
                    int i32Sum1 = 0;
                    i32Sum1 += byValue[0] * byValueMul[0];
                    i32Sum1 += byValue[1] * byValueMul[1];
                    i32Sum1 += byValue[2] * byValueMul[2];
                    i32Sum1 += byValue[3] * byValueMul[0];
                    i32Sum1 += byValue[4] * byValueMul[1];
                    i32Sum1 += byValue[5] * byValueMul[2];
                    i32Sum1 = i32Sum1 % 10;
                    
                    // Check the date of expiry and get th check sum value
                    byValue = System.Text.Encoding.ASCII.GetBytes(this.txtExpiryYear.Text.Substring(2, 2) + this.txtExpiryMonth.Text + this.txtExpiryDay.Text);
                    // Same mapping for the expiry date, built as YYMMDD from the last two digits
                    // of the year.
                    for (i = 0; i < 6; i++)
                    {
                        if (byValue[i] >= 0x30 && byValue[i] <= 0x39)
                            byValue[i] -= 0x30; // 0~9
                        else if (byValue[i] >= 0x41 && byValue[i] <= 0x5A)
                            byValue[i] -= 0x37; // A~Z
                        else
                            byValue[i] = 0x00; // <
                    }
                    // Expiry check digit. For "300101" the sum is 3*7 + 0 + 0 + 1*7 + 0 + 1*1 =
                    // 29, giving 9.
                    int i32Sum2 = 0;
                    i32Sum2 += byValue[0] * byValueMul[0];
                    i32Sum2 += byValue[1] * byValueMul[1];
                    i32Sum2 += byValue[2] * byValueMul[2];
                    i32Sum2 += byValue[3] * byValueMul[0];
                    i32Sum2 += byValue[4] * byValueMul[1];
                    i32Sum2 += byValue[5] * byValueMul[2];
                    i32Sum2 = i32Sum2 % 10;

                    // Joins number, check digit, birth date, check digit, expiry date and check
                    // digit with no separators. Appending an int to a string writes it as one
                    // decimal digit, because each check digit is 0..9.
                    strMRZ = "";
                    strMRZ += this.txtPassportNo.Text + i32Sum;
                    strMRZ += (this.txtBirthYear.Text.Substring(2, 2) + this.txtBirthMonth.Text + this.txtBirthDay.Text) + i32Sum1;
                    strMRZ += (this.txtExpiryYear.Text.Substring(2, 2) + this.txtExpiryMonth.Text + this.txtExpiryDay.Text) + i32Sum2;
                    return strMRZ;
                }
            }
        }
        /// <summary>
        /// Looks up a two-byte tag written as four uppercase hex digits, the form produced by
        /// ToString("X4") in the analyzers. The match is an exact string compare, so lowercase
        /// input falls to the default case.
        /// </summary>
        private cls_TagStruture m_strGetTagsName(string strFileNumber)
        {
            cls_TagStruture strTagStruture = new cls_TagStruture(); ;


            // The first block of cases covers the tags Analyze_DG_11 expects and the block after
            // the DG.12 marker covers Analyze_DG_12. Both analyzers call this same switch, so a
            // tag from either group is named in either tree.
            switch (strFileNumber)
            {
                case "5F0F":
                    strTagStruture.strName = "Other name formatted";
                    strTagStruture.bHexFormat = true;
                    break;
                case "5F10":
                    strTagStruture.strName = "Personal Number";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F2B":
                    strTagStruture.strName = "Birthday";
                    strTagStruture.bHexFormat = true;
                    break;
                case "5F11":
                    strTagStruture.strName = "Place Of Birth";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F42":
                    strTagStruture.strName = "Permanent address";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F12":
                    strTagStruture.strName = "Telephone";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F13":
                    strTagStruture.strName = "Profession";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F14":
                    strTagStruture.strName = "Title";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F15":
                    strTagStruture.strName = "Personal summary";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F16":
                    strTagStruture.strName = "Proof of citizenship";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F17":
                    strTagStruture.strName = "Other valid TD numbers";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F18":
                    strTagStruture.strName = "Custody information";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F19":
                    strTagStruture.strName = "Issuing authority";
                    strTagStruture.bHexFormat = false;
                    break;
                case "5F26":
                    strTagStruture.strName = "Date of issue";
                    strTagStruture.bHexFormat = true;
                    break;
                    // DG.12
                case "5F1A":
                    strTagStruture.strName = "Name of other person formatted";
                    strTagStruture.bHexFormat = true;
                    break;
                case "5F1B":
                    strTagStruture.strName = "Endorsements, observations";
                    strTagStruture.bHexFormat = true;
                    break;
                case "5F1C":
                    strTagStruture.strName = "Tax/Exit requirements";
                    strTagStruture.bHexFormat = true;
                    break;
                case "5F1D":
                    strTagStruture.strName = "Image of front of document";
                    strTagStruture.bHexFormat = true;
                    break;
                case "5F1E":
                    strTagStruture.strName = "Image of rear of document";
                    strTagStruture.bHexFormat = true;
                    break;
                case "5F55":
                    strTagStruture.strName = "Date and time of document personalization";
                    strTagStruture.bHexFormat = true;
                    break;
                case "5F56":
                    strTagStruture.strName = "Serial number of personalization system";
                    strTagStruture.bHexFormat = true;
                    break;
                // Any tag not listed gets the name "Unknow" and is shown as hex, so unknown data
                // still appears in the tree without being read as text.
                default:
                    strTagStruture.strName = "Unknow";
                    strTagStruture.bHexFormat = true;
                    break;
            }

            return strTagStruture;
        }
        /// <summary>
        /// Names one single-byte tag inside DG.2's biometric header template for the trvDG2_BHT
        /// tree. A tag with no case, for example 0x84, shows as "Unknow".
        /// </summary>
        private string m_strGetBHTName(byte bTagValue)
        {
            string strName="";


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
                            
                
                // An unlisted tag still gets a node. Analyze_DG_2 prints the hex value under
                // whatever name comes back.
                default:
                    strName = "Unknow";
                    break;
            }
        
            return strName;
        }
        /// <summary>
        /// Copies the first i32Size bytes from index 0 of Source into index 0 of Target. It is used
        /// to take the first 16 bytes of a 20-byte SHA-1 digest, and to lay 16 seed bytes over the
        /// front of a 20-byte buffer without touching its last four bytes.
        /// </summary>
        private void MemCopy(byte[] Target, byte[] Source, int i32Size)
        {
            int i32Loop=0;


            for (i32Loop = 0; i32Loop < i32Size; i32Loop++)
                Target[i32Loop] = Source[i32Loop];
        }

        /// <summary>
        /// XORs the first 8 bytes of dest into src in place, so src holds the result. In
        /// CalculateMac src is the running chaining block and dest is the next data block.
        /// </summary>
        private void xor_block(byte[] src, byte[] dest)
        {
            for (int i=0; i<8; i++)
            {
                src[i] ^= dest[i];
            }
        }
        /// <summary>
        /// Computes an 8-byte MAC over Source with a 16-byte key. The data is CBC-chained with
        /// single DES under the key's first half, built by hand from XOR plus ECB. The last block
        /// is then decrypted with the second half and encrypted again with the first half. Only the
        /// first 8 bytes of Key are used for each DES half, and bytes 8..15 for the other.
        /// </summary>
        private byte[] CalculateMac(byte[] Source, byte[] Key, bool AddPadding)
        {
            int i32Loop, i32Loop1;
            // Eight extra bytes guarantee room for a full padding block of 80 00 00 00 00 00 00 00
            // after the data, whatever the data length.
            byte[] byMac = new byte[Source.Length + 8];


            // Padding is written first and the data is copied over the front afterwards. The 0x80
            // byte therefore always sits directly after the last data byte.
            byMac[Source.Length] = 0x80;
            byMac[Source.Length + 1] = 0x00;
            byMac[Source.Length + 2] = 0x00;
            byMac[Source.Length + 3] = 0x00;
            byMac[Source.Length + 4] = 0x00;
            byMac[Source.Length + 5] = 0x00;
            byMac[Source.Length + 6] = 0x00;
            byMac[Source.Length + 7] = 0x00;

            for (i32Loop = 0; i32Loop < Source.Length; i32Loop++)
                byMac[i32Loop] = Source[i32Loop];

            byte[] byKSenc = new byte[8];
            byte[] byKSmac = new byte[8];
            byte[] tmp = new byte[8];
            byte[] IV = new byte[8];
            // Iv2 points to the same zero array as IV, so the chaining block starts as eight zero
            // bytes.
            byte[] Iv2 = IV;
            byte[] buf = new byte[8];

            // Splits the 16-byte key into two single-DES keys: bytes 0..7 drive the chained
            // encryption and bytes 8..15 drive the decrypt step at the end.
            for (i32Loop = 0; i32Loop < 8; i32Loop++)
            {
                byKSenc[i32Loop] = Key[i32Loop];
                byKSmac[i32Loop] = Key[i32Loop + 8];
            }

            // --- single DES with first 8 byte of the Key
            DES des = DES.Create();
            des.Key = byKSenc;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.None;
            des.IV = Iv2;

            for (i32Loop = 0; i32Loop < 8; i32Loop++)
                buf[i32Loop] = Iv2[i32Loop];

            // Sets the number of 8-byte blocks processed. With AddPadding true, one extra block
            // takes in the 0x80 padding. The 27-byte SelectFile input gives 27/8 + 1 = 4 blocks,
            // whose last block is three data bytes, 80 and four zeros. With false, only whole
            // blocks count, so the caller must pass data already padded to a multiple of 8.
            int rest = Source.Length / 8 + ((AddPadding == true) ? 1 : 0);

            // One pass per block: XOR the next 8 bytes into buf, then encrypt buf. This gives CBC
            // chaining with a zero starting block.
            for (i32Loop = 0; i32Loop < rest; i32Loop++)
            {
                for (i32Loop1 = 0; i32Loop1 < 8; i32Loop1++)
                {
                    tmp[i32Loop1] = byMac[i32Loop * 8 + i32Loop1];
                }

                xor_block(buf, tmp);

                des.Key = byKSenc;

                // In ECB mode with no padding, one 8-byte input gives exactly one 8-byte output,
                // which becomes the new chaining block.
                byte[] output = des.CreateEncryptor().TransformFinalBlock(buf, 0, buf.Length);

                for (i32Loop1 = 0; i32Loop1 < 8; i32Loop1++)
                {
                    buf[i32Loop1] = output[i32Loop1];
                }

             }

            // --- DES decryption with 2nd part of the Key
            des.Key = byKSmac;
            // Decrypts the final chaining block under the second key half.
            byte[] output1 = des.CreateDecryptor().TransformFinalBlock(buf, 0, buf.Length);

            for (i32Loop1 = 0; i32Loop1 < 8; i32Loop1++)
            {
                buf[i32Loop1] = output1[i32Loop1];
            }

            // --- single DES with first 8 byte of the Key
            des.Key = byKSenc;
            // Encrypts again under the first key half. The three steps together act as one two-key
            // triple-DES operation on the last block only.
            byte[] output2 = des.CreateEncryptor().TransformFinalBlock(buf, 0, buf.Length);

            for (i32Loop1 = 0; i32Loop1 < 8; i32Loop1++)
            {
                buf[i32Loop1] = output2[i32Loop1];
            }
            // Returns buf itself, eight bytes long. Callers either take all of it or copy 8 bytes
            // out.
            return buf;
        }
        /// <summary>
        /// Builds the mutual-authenticate command from the card's 8-byte challenge, given as 16 hex
        /// digits. Keys come from the MRZ string. A fresh random 8-byte value and a 16-byte value
        /// are joined with the challenge, encrypted and MACed. The random 16-byte value and the
        /// challenge are saved in fields for Authenticate2. The result is 5 header bytes, 32
        /// encrypted bytes, 8 MAC bytes and one trailing byte: 46 in all.
        /// </summary>
        private byte[] Authenticate1(string strRNDICC)
        {
            int i32Loop=0;
            int i32Loop1 = 0;
            // Calling GetMRZ_Info here also normalizes the text boxes. If a year is not four
            // digits the string is empty, and the keys below are derived from the hash of no
            // bytes.
            string strMRZ=GetMRZ_Info();
            m_strRNDICC = strRNDICC;
            string strRND_ICC = strRNDICC;
            byte[] byRndIFD = new byte[8];
            byte[] byKIFD = new byte[16];
            // Both random values come from the cryptographic generator, so each run sends
            // different data even for the same passport.
            RandomNumberGenerator rng = RandomNumberGenerator.Create();
            rng.GetBytes(byRndIFD);
            rng.GetBytes(byKIFD);
            string strRND_IFD = ByteArrayToHexString(byRndIFD);
            string strKIFD = ByteArrayToHexString(byKIFD);
            m_strKIFD = strKIFD;
            // Joins 16 + 16 + 32 hex digits into 64 characters, which is 32 bytes. strS.Length / 2
            // therefore sizes both byS and its encrypted copy at 32.
            string strS = strRND_IFD + strRND_ICC + strKIFD;
            byte[] byS = new byte[strS.Length / 2];
            byte[] byMRZ_information = new byte[strS.Length / 2];
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            byte[] byKseed = new byte[16];
            byte[] D = new byte[20];
            byte[] H = new byte[20];
            byte[] mac_buf = new byte[8];

            sha1.Initialize();
            // Hashes the MRZ characters. Only the first 16 of the 20 digest bytes become the key
            // seed.
            byte[] output2 = sha1.ComputeHash(System.Text.Encoding.Default.GetBytes(strMRZ));
            MemCopy(byKseed, output2, 16);
            // Builds the 20-byte input seed || 00 00 00 01. Zeroing and setting byte 19 must come
            // before MemCopy, which overwrites only bytes 0..15.
            for (i32Loop = 0; i32Loop < 20; i32Loop++)
                D[i32Loop] = 0x00;
            D[19] = 1;
            MemCopy(D, byKseed, 16);
            output2 = sha1.ComputeHash(D);
            // Forces odd parity on each key byte. Bits 1..7 are counted after bit 0 is shifted
            // out. An even count sets bit 0 and an odd count clears it. 0x00 becomes 0x01, 0x03
            // becomes 0x02, and 0x02 stays 0x02.
            for (i32Loop = 0; i32Loop < 16; i32Loop++)
            {
                byte n2 = output2[i32Loop];
                n2 = (byte)(n2 >> 1);
                int cnt = 0;
                for (i32Loop1 = 0; i32Loop1 < 7; i32Loop1++)
                {
                    if ((n2 & 0x01) == 1)
                        cnt++;
                    n2 = (byte)(n2 >> 1);
                }
                if (cnt % 2 == 0)
                    output2[i32Loop] |= 0x01;
                else
                    output2[i32Loop] &= 0xfe;
            }
            // The first 16 adjusted bytes are the encryption key. With a 16-byte key, TripleDES
            // uses the first 8 bytes again as its third key.
            MemCopy(KSenc, output2, 16);
            for (i32Loop = 0; i32Loop < 20; i32Loop++)
                H[i32Loop] = 0x00;
            // The same seed with counter byte 2 yields the MAC key. Only byte 19 differs from the
            // encryption-key input.
            H[19] = 2;
            MemCopy(H, byKseed, 16);
            output2 = sha1.ComputeHash(H);
            for (i32Loop = 0; i32Loop < 16; i32Loop++)
            {
                byte n2 = output2[i32Loop];
                n2 = (byte)(n2 >> 1);
                int cnt = 0;
                for (i32Loop1 = 0; i32Loop1 < 7; i32Loop1++)
                {
                    if ((n2 & 0x01) == 1)
                        cnt++;
                    n2 = (byte)(n2 >> 1);
                }
                if (cnt % 2 == 0)
                    output2[i32Loop] |= 0x01;
                else
                    output2[i32Loop] &= 0xfe;
            }
            MemCopy(KSmac, output2, 16);

            // Turns the 64-digit hex string into the 32 bytes to encrypt, in the order random
            // value, card challenge, 16-byte value.
            for (i32Loop = 0; i32Loop < strS.Length / 2; i32Loop++)
            {
                byS[i32Loop] = System.Convert.ToByte(strS.Substring(i32Loop * 2, 2), 16);
            }
            // CBC with a zero IV and no padding. The 32-byte input is four whole blocks, so
            // TransformBlock writes all 32 encrypted bytes into byMRZ_information.
            TripleDES tripDES = TripleDES.Create();

            tripDES.Key = KSenc;
            tripDES.Mode = CipherMode.CBC;
            tripDES.Padding = PaddingMode.None;
            tripDES.IV = new byte[8];

            tripDES.CreateEncryptor().TransformBlock(byS, 0, byS.Length, byMRZ_information, 0);

            // MAC over the 32 encrypted bytes with padding on, so five blocks are chained, the
            // last being 80 followed by zeros. The first 8 bytes of the result go into the
            // command.
            output2 =CalculateMac(byMRZ_information, KSmac, true);
            MemCopy(mac_buf, output2, 8);
            string strMRZ_information = "";
            string strmac_buf="";
            for (i32Loop = 0; i32Loop < byMRZ_information.Length; i32Loop++)
                strMRZ_information += byMRZ_information[i32Loop].ToString("X2");

            for (i32Loop = 0; i32Loop < mac_buf.Length; i32Loop++)
                strmac_buf += mac_buf[i32Loop].ToString("X2");            
            // Header hex, then 64 digits of cryptogram, then 16 digits of MAC, then the trailing
            // byte: 92 hex digits, parsed into 46 bytes below.
            string GAC = "0082000028" + strMRZ_information + strmac_buf + "28";
            byte[] byGAC=new byte[GAC.Length/2];
            for (i32Loop = 0; i32Loop < byGAC.Length ; i32Loop++)
            {
                byGAC[i32Loop] = System.Convert.ToByte(GAC.Substring(i32Loop * 2, 2), 16);
            }
            return byGAC;
        }

        #region " Function "
        /// <summary>
        /// TopLevel is turned off after InitializeComponent, so the host can place this form inside
        /// another container like a control.
        /// </summary>
        public frmEPassport_GetInfo()
        {
            InitializeComponent();
            TopLevel = false;
        }
        /// <summary>
        /// Common check on a reader reply. It returns false when RxData is null, empty, has the
        /// value 0xE0 at index 5 ("No Response"), or any other value there than 0x01, in which case
        /// the error byte and the SDK's name for it are shown. Callers read card data only after a
        /// true result. Any non-empty reply must be at least six bytes long, because index 5 is
        /// read without a length check.
        /// </summary>
        private bool Special_Result(RichTextBox txtResponse)
        {
            // A null reply leaves the response box unchanged. Any non-null reply clears it first.
            if (m_objSDK.RxData == null)
                return false;
            byte[] byRxData = m_objSDK.RxData;
            txtResponse.Text = "";
            // An empty array also clears m_strResponse, so a later Shown event shows nothing.
            if (!(byRxData.Length > 0))
            {
                m_strResponse = "";
                txtResponse.Text = "";
                return false;
            }
            // Time Out
            if (byRxData[5] == 0xE0)
            {
                txtResponse.Text = "No Response";
                m_strResponse = txtResponse.Text;
                return false;
            }

            // 0x01 at index 5 is the only value treated as reader success. 0xE0 was handled just
            // above.
            if (byRxData[5] != 0x01)
            {
                txtResponse.Text = "Response Error:" + byRxData[5].ToString("X2");
                txtResponse.Text += Environment.NewLine + m_objSDK.GetReaderErrorName(byRxData[5]);
                m_strResponse = txtResponse.Text;                
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Handler that prints a UID from a reader frame. It requires the frame to be exactly
        /// RxData[2] + 4 bytes long and takes RxData[2] - 3 bytes from index 6. A 17-byte frame
        /// with byte 2 = 13 yields 10 bytes from indices 6..15, leaving the last byte out.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            // Removes itself first, so one subscription handles one reply.
            m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);

            byte[] RxData = m_objSDK.RxData;
            if (RxData == null)
                return;
            int i32Size = m_objSDK.RxData.Length;
            
            // A length mismatch returns silently and leaves the previous response text on screen.
            if (!(RxData[2] + 4 == i32Size))
                return;

            m_strResponse = "";
            m_strResponse += "Response Time:" + System.DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;        
            if (RxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + RxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(RxData[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else
            {
                if (RxData[5] == 0x01)
                {
                    m_strResponse += "Response OK" + Environment.NewLine;

                    string strUID = "";

                    // Renders the payload as uppercase hex with no separators.
                    for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
                        strUID += RxData[i32Loop + 6].ToString("X2");

                    m_strResponse += "UID:" + strUID + Environment.NewLine;
                }
               

                m_txtResponse.Text = m_strResponse;
            }
        }
        
        /// <summary>
        /// Starts a new read. It clears the status and the hidden data boxes, then subscribes the
        /// first handler before sending, so the reply cannot arrive with no listener. ISO14443A and
        /// B first select the protocol and continue in m_vConfigProtocol. ISO7816 asks for the ATR
        /// and goes straight to m_vTCL.
        /// </summary>
        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null)
                return;


            // Refresh paints the cleared box at once, before the chain starts sending.
            m_strResponse = "";
            m_txtResponse.Text = "";
            m_txtResponse.Refresh();

            // Only the hidden text boxes are cleared. Labels, trees and the picture keep their old
            // content until a new reply overwrites them.
            m_vClearInfo();            
            // The three radio buttons share the form as their container, so at most one of these
            // branches runs and at most one handler is subscribed.
            if (rbISO14443A.Checked == true)
            {
                m_objSDK.DataReceive += new System.EventHandler(this.m_vConfigProtocol);
                m_objSDK.General_SelectProtocol(ObvaRa.cls_MP_SDK.CommunicationProtocol.ISO14443A);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.DataReceive += new System.EventHandler(this.m_vConfigProtocol);
                m_objSDK.General_SelectProtocol(ObvaRa.cls_MP_SDK.CommunicationProtocol.ISO14443B);
            }

            // The contact protocol skips protocol selection and the UID steps. Its ATR reply is
            // checked by m_vTCL like a RATS or ATTRIB reply.
            if (rbISO7816.Checked == true)
            {
                m_objSDK.DataReceive += new System.EventHandler(this.m_vTCL);
                m_objSDK.ISO7816_GetATR();
            }

            
        }

        /// <summary>
        /// Puts the last status text back into the host's box whenever the form is shown, if the
        /// host has supplied one.
        /// </summary>
        private void frmEPassport_GetInfo_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null)
                return;

            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Removes m_objSDK_DataReceive when the form is moved to another parent. The empty catch
        /// also absorbs the exception thrown when m_objSDK is still null. Removing a delegate that
        /// was never added has no effect.
        /// </summary>
        private void frmEPassport_GetInfo_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                // Only this one handler is removed. Handlers of a read chain still waiting for a
                // reply stay subscribed.
                m_objSDK.DataReceive -= new System.EventHandler(this.m_objSDK_DataReceive);
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Shows the information dialog with the toolbar label as the command name. Dispose runs
        /// after ShowDialog returns, once the dialog is closed.
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation f = new frmInformation();

            f.g_strCommandName = this.labCommand.Text;
            f.g_strContent = "Get passport information.";
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// The hidden DG text boxes hold each file's hex between its last read and its Analyze
        /// step, and hold the data passed to frmPassportResult. Clearing them keeps data from an
        /// earlier passport out of the next result.
        /// </summary>
        private void m_vClearInfo()
        {
            txtDG_COM.Text = "";
            txtDG_1.Text = "";
            txtDG_2.Text = "";
            txtDG_11.Text = "";
            txtDG_12.Text = "";
            txtDG_13.Text = "";
        }
        
        #region " Passport "
        /// <summary>
        /// Parses two hex digits per byte, so "0A1F" becomes {0x0A, 0x1F}. An odd trailing digit is
        /// dropped, and a non-hex pair makes Convert.ToByte throw FormatException.
        /// </summary>
        private byte[] HexStringToByteArray(string strData)
        {
            byte[] byData = new byte[strData.Length / 2];
            for (int i32Loop = 0; i32Loop < strData.Length / 2; i32Loop++)
            {
                byData[i32Loop] = System.Convert.ToByte(strData.Substring(i32Loop * 2, 2), 16);
            }

            return byData;
        }
        /// <summary>
        /// Inverse of HexStringToByteArray: two uppercase digits per byte with no separators, so
        /// {0x0A, 0x1F} becomes "0A1F". The analyzers rely on this exact format when they parse the
        /// text boxes back.
        /// </summary>
        private string ByteArrayToHexString(byte[] byData)
        {
            string strData = "";

            for (int i32Loop = 0; i32Loop < byData.Length; i32Loop++)
            {
                strData += byData[i32Loop].ToString("X2");
            }

            return strData;
        }
        /// <summary>
        /// Send sequence counter. Authenticate2 seeds it from the card's decrypted answer. m_strSCC
        /// is its 16-digit uppercase hex form, which the command builders put at the front of every
        /// MAC input.
        /// </summary>
        private ulong m_i64SCC;
        String m_strSCC;
        /// <summary>
        /// Card challenge hex saved by Authenticate1.
        /// </summary>
        String m_strRNDICC;
        /// <summary>
        /// Hex of the 16 random bytes sent in the authenticate command. Authenticate2 XORs them
        /// with the card's 16 bytes to form the session seed.
        /// </summary>
        String m_strKIFD;
        /// <summary>
        /// Advances the counter by one and refreshes its hex form. The chain steps it once for
        /// every secured command and once for every secured reply. From a counter value x, a select
        /// MACs with x+1, its reply makes x+2, ReadData1 MACs with x+3, its reply makes x+4, and
        /// ReadData2 uses x+5. Leaving out any call puts every later MAC out of step.
        /// </summary>
        private void IncreaseSSCWith1()
        {

            m_i64SCC++;
            m_strSCC = m_i64SCC.ToString("X16");
        }

        /// <summary>
        /// Builds the secured read of a file's first 4 bytes from offset 0. Read1 handlers copy
        /// exactly 4 bytes from the decrypted reply. It also zeroes m_i32ReadDataSize for the new
        /// file.
        /// </summary>
        private byte[] ReadData1()
        {
            String command_header = "0CB0000080000000";

            string g2 = "970104";
            IncreaseSSCWith1();
            string command_data = command_header + g2;
            // MAC input: 8 counter bytes, then the 4 header bytes padded to 8, then the 3-byte
            // length object and 5 bytes of 80 00.., 24 bytes in all. Because it is already a whole
            // number of blocks, CalculateMac is called with AddPadding false.
            string K = m_strSCC + command_data + "8000000000";
            // MAC under the session MAC key. All 8 bytes go after the "8E08" prefix.
            string calculateMac = ByteArrayToHexString(CalculateMac(HexStringToByteArray(K), byKS_MAC, false));
            string g3 = "8E08" + calculateMac;
            
            // Unpadded header, then the 13 following bytes: 3 for the length object, 2 for the MAC
            // prefix and 8 for the MAC, which 0x0D counts. One trailing byte ends the command.
            string command_final = "0CB000000D970104" + g3 + "00";
            byte[] byCommand = HexStringToByteArray(command_final);
            // Reset again here. The size for the new file is only set when the Read1 reply
            // arrives.
            m_i32ReadDataSize = 0;
            return byCommand;
        }
        /// <summary>
        /// Same secured read as ReadData1, but from offset 4 and for i32Len bytes. Only the lowest
        /// byte of i32Len is written, so a value of 0x5A gives "97015A", and lengths of 256 or more
        /// wrap.
        /// </summary>
        private byte[] ReadData2(int i32Len)
        {
            String command_header = "0CB0000480000000";

            // BitConverter.GetBytes(int) on a little-endian machine puts the low byte at index 0.
            string g1 = System.BitConverter.GetBytes(i32Len)[0].ToString("X2");
            string g2 = "9701" + g1;
            IncreaseSSCWith1();
            string command_data = command_header + g2;
            string K = m_strSCC + command_data + "8000000000";
            string calculateMac = ByteArrayToHexString(CalculateMac(HexStringToByteArray(K), byKS_MAC, false));
            string g3 = "8E08" + calculateMac;

            // The same 13-byte data part as ReadData1. Only the offset and length bytes differ.
            string command_final = "0CB000040D9701" + g1+ g3 + "00";
            byte[] byCommand = HexStringToByteArray(command_final);

            return byCommand;
        }

        /// <summary>
        /// Secured read of i32Len bytes from any offset below 65536. The offset is split into a
        /// high and a low byte: 132 (0x0084) gives "0CB00084" and 260 (0x0104) gives "0CB00104".
        /// The DG.2 chunk reads use it with a length of 128.
        /// </summary>
        private byte[] ReadDataOffSet(int i32Len,int Offset)
        {
            // Index 1 of the little-endian bytes is the high byte and index 0 the low byte, and
            // they are written in that order.
            string strOffsetHigh = System.BitConverter.GetBytes(Offset)[1].ToString("X2");
            string strOffsetLow= System.BitConverter.GetBytes(Offset)[0].ToString("X2");
            String command_header = "0CB0"+ strOffsetHigh + strOffsetLow +"80000000";

            string g1 = System.BitConverter.GetBytes(i32Len)[0].ToString("X2");
            string g2 = "9701" + g1;
            IncreaseSSCWith1();
            string command_data = command_header + g2;
            string K = m_strSCC + command_data + "8000000000";
            string calculateMac = ByteArrayToHexString(CalculateMac(HexStringToByteArray(K), byKS_MAC, false));
            string g3 = "8E08" + calculateMac;

            // The offset bytes appear twice: once in the padded header inside the MAC input and
            // once in the command that is sent, so both must come from the same values.
            string command_final = "0CB0" + strOffsetHigh + strOffsetLow + "0D9701" + g1 + g3 + "00";
            byte[] byCommand = HexStringToByteArray(command_final);

            return byCommand;
        }
        /// <summary>
        /// Turns the card's authenticate reply into session keys and a counter. It decrypts the
        /// first 32 bytes with KSenc. It builds the counter from decrypted bytes 4..7 followed by
        /// 12..15, and XORs decrypted bytes 16..31 with the saved 16 random bytes to form the seed.
        /// The seed goes through the same hash-and-parity steps as Authenticate1. The argument must
        /// hold at least 32 bytes.
        /// </summary>
        private void Authenticate2(byte[] byAuthResp_Data)
        {
            int i32Loop,i32Loop1;
            string strSSC = m_strRNDICC;

            string strS = "0B4F80323EB3191CB04970CB4052790B";
            string strKIFD = m_strKIFD;

            byte[] byK_First = new byte[strS.Length / 2];
            byte[] byK_Second = new byte[strKIFD.Length / 2];
            byte[] byK_XOR = new byte[strKIFD.Length / 2];

            byte[] byKseed = new byte[20];
            byte[] H = new byte[20];
            

            byte[] bConcatenates = new byte[32];
            byte[] bS = new byte[32];

            // Only the first 32 bytes are decrypted. Any bytes after them in the payload, such as
            // the status word, are left out.
            for (i32Loop=0;i32Loop<32;i32Loop++)
            {
                bConcatenates[i32Loop] = byAuthResp_Data[i32Loop];
            }
            // Same cipher settings as the encryption in Authenticate1 (KSenc, CBC, zero IV, no
            // padding), so four blocks decrypt to the 32 plaintext bytes.
            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = KSenc;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(bConcatenates, 0, bConcatenates.Length, bS, 0);


            // Decrypted bytes 16..31 are the card's 16-byte key part, kept as 32 hex digits for
            // the XOR below.
            strS = "";
            for (i32Loop = 0; i32Loop < 16; i32Loop++)
            {
                strS += bS[i32Loop + 16].ToString("X2");
            }
            // Counter = bytes 4..7 then bytes 12..15. If those are 11 22 33 44 and 55 66 77 88,
            // the counter is 0x1122334455667788.
            strSSC = "";
            for (i32Loop = 0; i32Loop < 4; i32Loop++)
            {
                strSSC += bS[i32Loop + 4].ToString("X2");
            }
            for (i32Loop = 0; i32Loop < 4; i32Loop++)
            {
                strSSC += bS[i32Loop + 12].ToString("X2");
            }
            m_strSCC = strSSC;
            // The numeric counter is parsed from the 16 hex digits, so IncreaseSSCWith1 continues
            // from the value the card's data gave.
            m_i64SCC = System.Convert.ToUInt64(m_strSCC, 16);
            // XORs the two 16-byte values byte by byte. byK_Second is parsed from m_strKIFD, which
            // needs 32 hex digits.
            for (i32Loop = 0; i32Loop < strS.Length / 2; i32Loop++)
            {
                byK_First[i32Loop] = System.Convert.ToByte(strS.Substring(i32Loop * 2, 2), 16);
                byK_Second[i32Loop] = System.Convert.ToByte(strKIFD.Substring(i32Loop * 2, 2), 16);

                byK_XOR[i32Loop] = byK_First[i32Loop];
                byK_XOR[i32Loop] ^= byK_Second[i32Loop];
            }

            SHA1 sha1 = new SHA1CryptoServiceProvider();
            for (i32Loop = 0; i32Loop < 20; i32Loop++)
                byKseed[i32Loop] = 0x00;
            // seed || 00 00 00 01 as in Authenticate1. The counter byte is set before MemCopy
            // overwrites bytes 0..15.
            byKseed[19] = 1;
            MemCopy(byKseed, byK_XOR, 16);

            byte[] output2 = sha1.ComputeHash(byKseed);
            for (i32Loop = 0; i32Loop < 16; i32Loop++)
            {
                byte n2 = output2[i32Loop];
                n2 = (byte)(n2 >> 1);
                int cnt = 0;
                for (i32Loop1 = 0; i32Loop1 < 7; i32Loop1++)
                {
                    if ((n2 & 0x01) == 1)
                        cnt++;
                    n2 = (byte)(n2 >> 1);
                }
                if (cnt % 2 == 0)
                    output2[i32Loop] |= 0x01;
                else
                    output2[i32Loop] &= 0xfe;
            }
            // Parity-adjusted encryption session key, used by SelectFile and every reply
            // decryption.
            MemCopy(byKS_ENC, output2, 16);


            for (i32Loop = 0; i32Loop < 20; i32Loop++)
                H[i32Loop] = 0x00;
            // Counter byte 2 gives the MAC session key from the same XOR seed.
            H[19] = 2;
            MemCopy(H, byK_XOR, 16);            

            output2 = sha1.ComputeHash(H);
            for (i32Loop = 0; i32Loop < 16; i32Loop++)
            {
                byte n2 = output2[i32Loop];
                n2 = (byte)(n2 >> 1);
                int cnt = 0;
                for (i32Loop1 = 0; i32Loop1 < 7; i32Loop1++)
                {
                    if ((n2 & 0x01) == 1)
                        cnt++;
                    n2 = (byte)(n2 >> 1);
                }
                if (cnt % 2 == 0)
                    output2[i32Loop] |= 0x01;
                else
                    output2[i32Loop] &= 0xfe;
            }
            MemCopy(byKS_MAC, output2, 16);
        }
        /// <summary>
        /// Builds a secured select for file 01xx, where FileNo is two hex digits. The 8-byte block
        /// 01 xx 80 00 00 00 00 00 is encrypted with the session key. A MAC over the counter, the
        /// padded header and the encrypted object follows. SelectFile("1E") encrypts 01 1E 80 00 00
        /// 00 00 00.
        /// </summary>
        private byte[] SelectFile(string FileNo)
        {
            int i32Loop = 0;

            string commad_header = "0CA4020C80000000";

            // The two ID bytes plus 80 and five zeros make exactly one 8-byte block, so the
            // encryption below needs no padding.
            string send_data = "01" + FileNo + "800000000000";
            byte[] byEncrypted = new byte[8];
            byte[] bySendData = HexStringToByteArray(send_data);

            TripleDES des_tripDES = TripleDES.Create();

            des_tripDES.Key = byKS_ENC;
            des_tripDES.Mode = CipherMode.CBC;
            des_tripDES.Padding = PaddingMode.None;
            des_tripDES.IV = new byte[8];
            // One block in gives one block out. byEncrypted always holds the full 8-byte
            // cryptogram.
            des_tripDES.CreateEncryptor().TransformBlock(bySendData, 0, bySendData.Length, byEncrypted, 0);

            // 0x09 counts the 01 byte plus the 8 cryptogram bytes that follow.
            string g2 = "870901" + ByteArrayToHexString(byEncrypted);
            string command_data2 = commad_header + g2;

            // The counter is stepped before it is read into the MAC input, so this command uses
            // the next value after the last reply.
            IncreaseSSCWith1();


            string K = m_strSCC + command_data2;

            // 8 counter bytes + 8 header bytes + 11 object bytes = 27. AddPadding true therefore
            // runs 4 blocks with 80 00.. after byte 27.
            string calculateMac = ByteArrayToHexString(CalculateMac(HexStringToByteArray(K), byKS_MAC, true));

            string g3 = "8E08" + calculateMac;

            // 0x15 is 21, the 11-byte encrypted object plus the 10-byte MAC object. One trailing
            // byte ends the command.
            string command_final = "0CA4020C15" + g2 + g3 + "00";
            byte[] byCommand = new byte[command_final.Length / 2];
            for (i32Loop = 0; i32Loop < byCommand.Length; i32Loop++)
            {
                byCommand[i32Loop] = System.Convert.ToByte(command_final.Substring(i32Loop * 2, 2), 16);
            }

            return byCommand;
        }
        /// <summary>
        /// Reply to protocol selection for ISO14443A or B. After a good reader status it asks for
        /// the UID on the same protocol and hands the reply to m_vGetUID.
        /// </summary>
        private void m_vConfigProtocol(object sender, EventArgs e)
        {           
            m_objSDK.DataReceive -= new System.EventHandler(this.m_vConfigProtocol);
            if (Special_Result(m_txtResponse) == false)
                return;


            if (rbISO14443A.Checked == true)
            {
                m_objSDK.DataReceive += new System.EventHandler(this.m_vGetUID);
                m_objSDK.ISO14443A_GetUID();
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.DataReceive += new System.EventHandler(this.m_vGetUID);
                m_objSDK.ISO14443B_GetUID();
            }                        
        }           
        
        /// <summary>
        /// Reply to the UID request. It sends RATS for type A or ATTRIB for type B, and m_vTCL
        /// handles that reply.
        /// </summary>
        private void m_vGetUID(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.m_vGetUID);
            if (Special_Result(m_txtResponse) == false)
                return;

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.DataReceive += new System.EventHandler(this.m_vTCL);
                m_objSDK.ISO14443A_RATS();
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.DataReceive += new System.EventHandler(this.m_vTCL);
                m_objSDK.ISO14443B_ATTRIB();
            }

       }
        
        /// <summary>
        /// Reply to RATS, ATTRIB or the ATR. If the payload is only a status word, that word is
        /// shown as the error. Otherwise it sends the fixed command below in the clear, and
        /// After_APDU_SelectFile reads the answer.
        /// </summary>
        private void m_vTCL(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.m_vTCL);

            // Fixed command bytes sent without secure messaging, before any keys exist.
            byte[] byAPDU = new byte[]{0x00, 0xA4, 0x04, 0x0C, 0x07,0xA0, 0x00, 0x00, 0x02, 0x47, 0x10, 0x01};
            byte[] RxData;
            
            if (Special_Result(m_txtResponse) == false)
                return;
      
            RxData = m_objSDK.RxData;
            // RxData[2] - 3 is the payload length: bytes from index 6 up to, but not including,
            // the frame's last byte. A value of 2 means the payload is only the card's two status
            // bytes, found at Length-3 and Length-2.
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
            }
            else
            {
                // The next handler is subscribed before the send. Only the call for the checked
                // protocol runs, and each later step repeats this three-way dispatch.
                m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_SelectFile);
                if (rbISO14443A.Checked == true)
                {
                    m_objSDK.ISO14443A_APDU(byAPDU);
                }
                if (rbISO14443B.Checked == true)
                {
                    m_objSDK.ISO14443B_APDU(byAPDU);
                }
                if (rbISO7816.Checked == true)
                {
                    m_objSDK.ISO7816_APDU(byAPDU);
                }
            }
        }

        /// <summary>
        /// Reply to the plain select. The status bytes are expected at indices 6 and 7. On 90 00 it
        /// sends a five-byte challenge request whose last byte, 8, matches the 8 challenge bytes
        /// After_APDU_Challenge reads.
        /// </summary>
        private void After_APDU_SelectFile(object sender, EventArgs e)
        {
            byte[] GetChallenge = new byte[5];
            byte[] APDU;
            byte[] RxData;

            // new byte[5] starts at all zeros, so only indices 1 and 4 need setting.
            GetChallenge[1] = 0x84;
            GetChallenge[4] = 0x08;
            APDU = GetChallenge;

            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_SelectFile);
           
            RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;


            // Status 90 00 is the only success. A different first status byte is shown from the
            // frame's end.
            if (RxData[6] != 0x90)
            {
                m_strResponse = "Err Code:" + m_objSDK.RxData[m_objSDK.RxData.Length - 3].ToString("X2")
                        + m_objSDK.RxData[m_objSDK.RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }
            // A first byte of 0x90 with a second byte other than 0x00 stops the chain with no
            // message.
            if (RxData[7] != 0x00)
                return;
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_Challenge);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(APDU);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(APDU);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(APDU);
            }
        }
        /// <summary>
        /// Reply to the challenge request. After the error and 90 00 checks, the 8 challenge bytes
        /// at indices 6..13 become 16 hex digits. Authenticate1 turns them into the authenticate
        /// command, and After_APDU_Authentucate1 handles the reply.
        /// </summary>
        private void After_APDU_Challenge(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_Challenge);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;


            // This payload-only-status test, followed by the checks of the two status bytes at the
            // frame's end, repeats in every secured handler below. A bad status with data present
            // stops the chain silently.
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            string strRNDICC = "";

            // Takes exactly 8 bytes. A shorter payload would run into the status word and the
            // trailing byte.
            for (int i32Loop = 0; i32Loop < 8; i32Loop++)
            {
                strRNDICC += RxData[i32Loop + 6].ToString("X2");
            }

            // Authenticate1 also re-reads and normalizes the MRZ boxes, so edits made after the
            // send button was clicked are used here.
            byte[] general_authenticate = Authenticate1(strRNDICC);
            
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_Authentucate1);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(general_authenticate);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(general_authenticate);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(general_authenticate);
            }
        }
        /// <summary>
        /// Reply to the authenticate command. It copies the whole payload, status word included,
        /// and lets Authenticate2 take the first 32 bytes. The session keys and counter must be in
        /// place before SelectFile builds the first secured command, which selects the common file.
        /// </summary>
        private void After_APDU_Authentucate1(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_Authentucate1);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;
            
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;


            // The payload is RxData[2] - 3 bytes long, taken from index 6.
            byte[] byAuthResp = new byte[RxData[2]-3];

            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                byAuthResp[i32Loop] = RxData[i32Loop + 6];
            }
            // Must run before SelectFile. SelectFile's MAC uses byKS_MAC and the counter that
            // Authenticate2 just set.
            Authenticate2(byAuthResp);


            // Selects file 011E. Its tag list decides which other files are read.
            byte[] byAPDU = SelectFile("1E");
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_SelectFile_DG_COM);


            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(byAPDU);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(byAPDU);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(byAPDU);
            }            
        }        
        /// <summary>
        /// Reply to the common-file select. The counter is stepped once for this reply, then
        /// ReadData1 steps it again for the next command. After_APDU_DG_COM_Read1 handles the
        /// 4-byte read.
        /// </summary>
        private void After_APDU_SelectFile_DG_COM(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_SelectFile_DG_COM);
            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;

            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            // Counts the reply, keeping the counter in step with the card before the next
            // command's MAC.
            IncreaseSSCWith1();

            m_i32ReadDataSize = 0;
            byte[] ReadMacData = ReadData1();
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_COM_Read1);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(ReadMacData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(ReadMacData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(ReadMacData);
            }
        }
        /// <summary>
        /// Reply to the 4-byte read. The payload starts with tag, length L and one more byte, then
        /// L-1 bytes of cryptogram from index 3. The first 4 decrypted bytes are the file's tag and
        /// length bytes. The remaining size is then asked for with ReadData2.
        /// </summary>
        private void After_APDU_DG_COM_Read1(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_COM_Read1);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            // Counts this reply before ReadData2 steps the counter again for the next command.
            IncreaseSSCWith1();
            string strData="";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData+=RxData[i32Loop+6].ToString("X2");
            }
            // Round-trips the payload through hex to get a plain byte array starting at the
            // reply's first data byte.
            byte[] byData = HexStringToByteArray(strData);
            // L counts the byte after it plus the cryptogram, hence L - 1. For 4 requested bytes
            // padded to one 8-byte block, L is 9 and 8 bytes from indices 3..10 are decrypted.
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3];
            }


            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            // The cryptogram is whole blocks, so with no padding all L-1 bytes decrypt in place.
            // The output includes the padding after the 4 data bytes.
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            // Size = content length + 2 for the tag and one length byte. A file starting 60 16
            // gives 24. Only the one-byte length form is read here.
            m_i32ReadDataSize = (int)System.Convert.ToUInt32(deciphered_output[1]) + 2;
            for (int i32Loop = 0; i32Loop < 4; i32Loop++)
                m_byReadData[i32Loop] = deciphered_output[i32Loop];
            // Asks for everything after the first 4 bytes: 24 - 4 = 20 in the example.
            byte[] byReadData = ReadData2((int)System.Convert.ToUInt32(deciphered_output[1]) + 2 - 4);

            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_COM_Read2);
            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(byReadData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(byReadData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(byReadData);
            }
        }
        /// <summary>
        /// Reply to the rest of the common file. It decrypts it, places it from index 4 behind the
        /// first 4 bytes, trims the result to m_i32ReadDataSize, stores it as hex and parses it.
        /// For 20 bytes padded to 24, L is 25 and indices 4..27 are written, of which the first 24
        /// bytes of the buffer are kept.
        /// </summary>
        private void After_APDU_DG_COM_Read2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_COM_Read2);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;


            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;
            // Counts this reply. The next secured command, the first file select, steps the
            // counter once more.
            IncreaseSSCWith1();

            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }

            byte[] byData = HexStringToByteArray(strData);
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3];
            }

  

            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            // Copies all L-1 decrypted bytes, padding included. The trim to m_i32ReadDataSize
            // below removes the padding.
            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
                m_byReadData[i32Loop + 4] = deciphered_output[i32Loop];
            // m_i32ReadDataSize was set by the Read1 handler. This step is only correct when it
            // comes after that one for the same file.
            byte[] byReadData=new byte[m_i32ReadDataSize];
            MemCopy(byReadData, m_byReadData, m_i32ReadDataSize);
            txtDG_COM.Text = ByteArrayToHexString(byReadData);
            // Parsing the common file is what starts the per-file loop. If Analyze_DG_COM returns
            // early, no other file is read.
            Analyze_DG_COM();
        }
        /// <summary>
        /// Parses the common file from txtDG_COM: tag 60 with a one-byte length, then 5F01 and 5F36
        /// elements shown as ASCII, then a 5C tag list. The tag list is copied into m_byTagList and
        /// m_vExecuteFile starts. Example length: 5F01 with 4 data bytes (7), 5F36 with 6 (9) and
        /// 5C with 4 tags (6) total 22, so the second byte must be 0x16.
        /// </summary>
        private void Analyze_DG_COM()
        {
            byte[] byData = HexStringToByteArray(this.txtDG_COM.Text);
            int i32Inx = 0;
            int i32Len=0;
            int i32Tag = 0;
            int i32Loop;

            // This is a static switch. It turns off WinForms' cross-thread access check for every
            // control in the process, so control text can be set even if DataReceive is raised off
            // the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Any first byte other than 0x60 stops here, so no further files are read.
            if (byData[i32Inx] != 0x60)
                return;

            labDGCOM_TagFile.Text = "Tag:" + byData[i32Inx].ToString("X2");

            // Only the one-byte length form is accepted: the length must equal the array length
            // minus the tag and length bytes.
            if (byData[1] != byData.Length - 2)
            {
                labDGCOM_Len.Text = "Length:Fail";
                return;
            }
            labDGCOM_Len.Text = "Length:" + byData[1].ToString("00");
            i32Inx = 2;
            // Tags are read as two big-endian bytes, and the index moves past them even when they
            // do not match. The code therefore expects 5F01 first and 5F36 second.
            i32Tag = byData[i32Inx];
            i32Tag <<= 8;
            i32Inx++;
            i32Tag += byData[i32Inx];
            i32Inx++;

            

            // A non-matching first tag is skipped without reading its length. The next two bytes
            // are then read as the second tag.
            if (i32Tag == 0x5F01)
            {
                labDGCOM_5F01.Text = "Tag(LDS Version):" + i32Tag.ToString("X4");
                i32Len = byData[i32Inx];
                this.labDGCOM_5F01_Len.Text = "Length:" + byData[i32Inx].ToString("00");
                i32Inx++;
                labDGCOM_5F01_Data.Text = "Data(ASCII):";
                labDGCOM_5F01_Data.Text += System.Text.Encoding.ASCII.GetString(byData, i32Inx, i32Len);
                i32Inx += i32Len;
            }
            

            // The second two-byte tag is read wherever the first element ended.
            i32Tag = byData[i32Inx];
            i32Tag <<= 8;
            i32Inx++;
            i32Tag += byData[i32Inx];
            i32Inx++;
            

            if (i32Tag == 0x5F36)
            {
                labDGCOM_5F36.Text = "Tag(Unicode Version):" + i32Tag.ToString("X4");
                i32Len = byData[i32Inx];
                this.labDGCOM_5F36_Len.Text = "Length:" + byData[i32Inx].ToString("00");
                i32Inx++;
                labDGCOM_5F36_Data.Text = "Data(ASCII):";
                labDGCOM_5F36_Data.Text += System.Text.Encoding.ASCII.GetString(byData, i32Inx, i32Len);
                i32Inx += i32Len;
            }
            // The tag list must come next. Any other byte here ends the parse before
            // m_vExecuteFile is called.
            if (byData[i32Inx] != 0x5C)
                return;

            labDGCOM_5C.Text = "Tag(Tag List):" + byData[i32Inx].ToString("X2");
            i32Inx++;
            labDGCOM_5C_Len.Text = "Length:" + byData[i32Inx].ToString("00");
            i32Len = byData[i32Inx];
            i32Inx++;
            labDGCOM_5C_Data.Text = "Data(Hex):";
            string strData="";
            // Each list byte is both appended to the label with a trailing space and collected as
            // hex without spaces for m_byTagList.
            for(i32Loop=0;i32Loop<i32Len;i32Loop++)
            {
                strData += byData[i32Inx].ToString("X2");
                labDGCOM_5C_Data.Text += byData[i32Inx].ToString("X2") + " ";
                i32Inx++;
            }
            // The list is stored as bytes and the walk starts at its first tag.
            m_byTagList = HexStringToByteArray(strData);
            m_i32TagListInx = 0;
            m_vExecuteFile();

        }
        /// <summary>
        /// Walks the tag list one file at a time. It maps a tag to a file ID, subscribes that
        /// file's select handler, moves the index on and sends the select. Each file's last read
        /// handler calls back here. Once the list is used up it reports "Response Done" and opens
        /// the result form modally with the collected hex.
        /// </summary>
        private void m_vExecuteFile()
        {
            string strFileNo="";
            Control.CheckForIllegalCrossThreadCalls = false;

            // End of the list. A list with no readable tags reaches this at once.
            if (m_i32TagListInx >= m_byTagList.Length)
            {
                m_strResponse = "Response Done";
                m_txtResponse.Text = m_strResponse; 

                // Copies DG.COM, DG.1, DG.2, DG.11 and DG.12 into the result form. DG.13's text is
                // not passed.
                frmPassportResult f = new frmPassportResult();

                f.txtDG_COM.Text=this.txtDG_COM.Text;
                f.txtDG_1.Text=this.txtDG_1.Text;
                f.txtDG_2.Text=this.txtDG_2.Text;
                f.txtDG_11.Text=this.txtDG_11.Text;
                f.txtDG_12.Text=this.txtDG_12.Text;
                f.ShowDialog(this);
                return;
            }

                // Mapping: 61→01, 6B→0B, 6C→0C, 6D→0D, and 75→02 only when image reading is
                // ticked. Each case subscribes its handler before the select goes out.
                switch (m_byTagList[m_i32TagListInx])
                {
                    case 0x61:
                        strFileNo = "01";
                        m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_SelectFile_DG_1);
                        break;


                    case 0x6B:
                        strFileNo = "0B";
                        m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_SelectFile_DG_11);
                        break;
                    case 0x6C:
                        strFileNo = "0C";
                        m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_SelectFile_DG_12);
                        break;
                    case 0x6D:
                        strFileNo = "0D";
                        m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_SelectFile_DG_13);
                        break;
                    // With the box unticked, this tag is skipped by moving on and calling back
                    // here. No handler is subscribed and no command is sent.
                    case 0x75:
                        if (this.chkReadImage.Checked == false)
                        {
                            m_i32TagListInx++;
                            m_vExecuteFile();
                            return;
                        }
                        strFileNo = "02";
                        m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_SelectFile_DG_2);
                        break;
                    // Unknown tags leave strFileNo empty and are skipped by the recursive call
                    // below. Recursion depth is at most the number of tags left.
                    default:
                        strFileNo = "";
                        break;
                }
                // Advanced before the send, so the read handlers resume at the following tag.
                m_i32TagListInx++;
                if (strFileNo == "")
                {
                    m_vExecuteFile();
                    return;
                }
                
                // Secured select for the chosen file. SelectFile steps the counter itself.
                byte[] byAPDU = SelectFile(strFileNo);
            
                if (rbISO14443A.Checked == true)
                {
                    m_objSDK.ISO14443A_APDU(byAPDU);
                }

                if (rbISO14443B.Checked == true)
                {
                    m_objSDK.ISO14443B_APDU(byAPDU);
                }

                if (rbISO7816.Checked == true)
                {
                    m_objSDK.ISO7816_APDU(byAPDU);
                }
        }
        /// <summary>
        /// Reply to the DG.1 select. Like the common-file select step, it counts the reply, builds
        /// the 4-byte read and hands the reply to After_APDU_DG_1_Read1.
        /// </summary>
        private void After_APDU_SelectFile_DG_1(object sender, EventArgs e)
        {
            m_objSDK.DataReceive-= new System.EventHandler(this.After_APDU_SelectFile_DG_1);
            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            // Counts the select reply before ReadData1 counts its own command.
            IncreaseSSCWith1();

            m_i32ReadDataSize = 0;
            byte[] ReadMacData = ReadData1();
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_1_Read1);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(ReadMacData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(ReadMacData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(ReadMacData);
            }
        }
        /// <summary>
        /// DG.1's 4-byte read. It decodes the reply like the common-file Read1 step, with only the
        /// one-byte length form, and then asks for the remaining bytes.
        /// </summary>
        private void After_APDU_DG_1_Read1(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_1_Read1);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();
            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }
            byte[] byData = HexStringToByteArray(strData);
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3];
            }

       

            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            // One-byte length form only. A DG.1 file starting 61 5B gives 0x5B + 2 = 93 bytes.
            m_i32ReadDataSize = (int)System.Convert.ToUInt32(deciphered_output[1]) + 2;
            for (int i32Loop = 0; i32Loop < 4; i32Loop++)
                m_byReadData[i32Loop] = deciphered_output[i32Loop];
            byte[] byReadData = ReadData2((int)System.Convert.ToUInt32(deciphered_output[1]) + 2 - 4);

            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_1_Read2);
            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(byReadData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(byReadData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(byReadData);
            }
        }
        /// <summary>
        /// DG.1's remaining bytes. They are placed from index 4, trimmed, stored in txtDG_1,
        /// parsed, and then the walk moves to the next tag.
        /// </summary>
        private void After_APDU_DG_1_Read2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_1_Read2);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;


            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;
            IncreaseSSCWith1();

            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }

            byte[] byData = HexStringToByteArray(strData);
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3];
            }



            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
                m_byReadData[i32Loop + 4] = deciphered_output[i32Loop];
            byte[] byReadData = new byte[m_i32ReadDataSize];
            MemCopy(byReadData, m_byReadData, m_i32ReadDataSize);
            txtDG_1.Text = ByteArrayToHexString(byReadData);
            // Parsing only fills the DG.1 labels and txtMRZ. It does not affect the read chain.
            Analyze_DG_1();

            // Continues with the next tag whatever the parse found.
            m_vExecuteFile();
        }

        /// <summary>
        /// Parses DG.1 from txtDG_1: tag 61 with a one-byte length, then a 5F1F element whose bytes
        /// are shown as ASCII in txtMRZ. If the 5F1F length byte is 0x58, 88 characters go to
        /// txtMRZ and the file's length byte must be 0x5B.
        /// </summary>
        private void Analyze_DG_1()
        {
            byte[] byData = HexStringToByteArray(this.txtDG_1.Text);
            int i32Inx = 0;
            int i32Len = 0;
            int i32Tag = 0;

            Control.CheckForIllegalCrossThreadCalls = false;

            if (byData[i32Inx] != 0x61)
                return;

            labDG1_TagFile.Text = "Tag:" + byData[i32Inx].ToString("X2");

            // Only the one-byte length form passes. A longer form makes byData[1] differ from the
            // array length minus 2.
            if (byData[1] != byData.Length - 2)
            {
                labDG1_Len.Text = "Length:Fail";
                return;
            }
            labDG1_Len.Text = "Length:" + byData[1].ToString("00");
            i32Inx = 2;
            i32Tag = byData[i32Inx];
            i32Tag <<= 8;
            i32Inx++;
            i32Tag += byData[i32Inx];
            i32Inx++;

            // Only a 5F1F element at index 2 is shown. Anything else leaves the MRZ box untouched.
            if (i32Tag == 0x5F1F)
            {
                this.labDG1_5F1F.Text = "Tag(MRZ Data):" + i32Tag.ToString("X4");
                i32Len = byData[i32Inx];
                this.labDG1_5F1F_Len.Text = "Length:" + byData[i32Inx].ToString("00");
                i32Inx++;
                labDG1_5F1F_Data.Text = "Data(ASCII)";
                // Shows the raw characters with no line breaks or '<' replacement.
                this.txtMRZ.Text = System.Text.Encoding.ASCII.GetString(byData, i32Inx, i32Len);
                i32Inx += i32Len;
            }
            
            
        }



        /// <summary>
        /// Reply to the DG.11 select. It follows the same counter and read steps as the other
        /// select handlers and hands the reply to After_APDU_DG_11_Read1.
        /// </summary>
        private void After_APDU_SelectFile_DG_11(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_SelectFile_DG_11);
            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;

            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();

            m_i32ReadDataSize = 0;
            byte[] ReadMacData = ReadData1();
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_11_Read1);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(ReadMacData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(ReadMacData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(ReadMacData);
            }
            
        }
        /// <summary>
        /// DG.11's 4-byte read. Unlike the DG.1 path it accepts the 0x81 length form when computing
        /// the size. First bytes 6B 81 A0 give 0xA0 + 3 = 163 bytes, and ReadData2 asks for 159.
        /// </summary>
        private void After_APDU_DG_11_Read1(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_11_Read1);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();
            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }
            byte[] byData = HexStringToByteArray(strData);
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3];
            }

            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            // A file of more than 127 bytes gives its length in the byte after 81.
            m_i32ReadDataSize = deciphered_output[1] == 0x81 ? deciphered_output[2] + 3 : (int)System.Convert.ToUInt32(deciphered_output[1]) + 2;
            for (int i32Loop = 0; i32Loop < 4; i32Loop++)
                m_byReadData[i32Loop] = deciphered_output[i32Loop];
            // Asks for the size minus the 4 bytes already held. The low byte of this count is what
            // ReadData2 sends.
            byte[] byReadData=ReadData2(m_i32ReadDataSize - 4);

            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_11_Read2);
            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(byReadData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(byReadData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(byReadData);
            }
        }
        /// <summary>
        /// Rest of DG.11. The reply's own length may use the 0x81 form. For 159 bytes padded to 160
        /// the reply starts 87 81 A1, L is 161, and 160 bytes from index 4 are decrypted into
        /// m_byReadData[4..163].
        /// </summary>
        private void After_APDU_DG_11_Read2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_11_Read2);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;


            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;
            IncreaseSSCWith1();

            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }

            byte[] byData = HexStringToByteArray(strData);
            // A DO87 of more than 127 bytes gives its length in the byte after 81.
            int iLong = byData[1] == 0x81 ? 1 : 0;
            // iLong shifts both the length byte and the cryptogram start by one in the long form.
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1 + iLong]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1 + iLong]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1 + iLong]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3 + iLong];
            }



            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            // Writes L-1 bytes from index 4, so L may be at most 253 for the buffer's 256 bytes.
            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1 + iLong]) - 1); i32Loop++)
                m_byReadData[i32Loop + 4] = deciphered_output[i32Loop];
            byte[] byReadData = new byte[m_i32ReadDataSize];
            MemCopy(byReadData, m_byReadData, m_i32ReadDataSize);
            txtDG_11.Text = ByteArrayToHexString(byReadData);
            Analyze_DG_11();            
            // Continues the tag walk once DG.11 is shown.
            m_vExecuteFile();
        }

        /// <summary>
        /// Parses DG.11 from txtDG_11: tag 6B, a length in one, two or three bytes, a 5C tag list,
        /// an optional A0 byte and an optional count element, then one node per listed tag. Each
        /// node holds a two-byte tag, a one-byte length and a value shown in hex or ASCII as
        /// m_strGetTagsName decides.
        /// </summary>
        private void Analyze_DG_11()
        {
            byte[] byData = HexStringToByteArray(this.txtDG_11.Text);
            int i32Inx = 0;
            int i32Count=0;
            int i32Len = 0;
            int i32Tag = 0;
            int i32Loop;
            cls_TagStruture strTagStruture;

            Control.CheckForIllegalCrossThreadCalls = false;

            if (byData[i32Inx] != 0x6B)
                return;

            labDG11_TagFile.Text = "Tag:" + byData[i32Inx].ToString("X2");

            // A length of more than 127 bytes follows 81 or 82 in one or two more bytes.
            int iLengthBytes = byData[1] == 0x81 ? 1 : byData[1] == 0x82 ? 2 : 0;
            // 6B 81 A0 gives 160, so the array must be 163 bytes long. 6B 82 01 10 gives 272, so
            // the array must be 276 bytes long.
            int iLength = iLengthBytes == 0 ? byData[1] : iLengthBytes == 1 ? byData[2] : (byData[2] << 8) | byData[3];
            if (iLength != byData.Length - 2 - iLengthBytes)
            {
                labDG11_Len.Text = "Length:Fail";
                return;
            }
            labDG11_Len.Text = "Length:" + iLength.ToString("00");
            // Moves past the tag byte, the first length byte and any extra length bytes.
            i32Inx = 2 + iLengthBytes;

            // Without a tag list at this position the parse ends, leaving the tree as it was.
            if (byData[i32Inx] != 0x5C)
                return;

            i32Inx++;
            // Each listed tag is two bytes, so a list length of 6 means 3 tags.
            i32Count = byData[i32Inx]/2;
            this.labDG11_TagsCount.Text = "Tags Count:" + i32Count.ToString();
            // Skips the list's length byte plus its 2 × count bytes.
            i32Inx +=(i32Count*2)+1;
            // An A0 byte is followed by one more byte, which is shown in the label and skipped.
            if (byData[i32Inx] == 0xA0)
            {
                i32Inx++;
               
                labDG11_A0.Text = "Content-specific constructed data object of names:" + byData[i32Inx].ToString("000");
                i32Inx++;
            }
            // A 0x02 byte is taken as tag and length, both skipped, followed by one count byte
            // that is shown.
            if (byData[i32Inx] == 0x02)
            {
                i32Inx+= 2;  

                labDG11_Names.Text = "Number of other names:" + byData[i32Inx].ToString("00");
                i32Inx++;
            }

            // The tree is rebuilt from scratch for each passport read.
            trvDG11.Nodes.Clear();
            for (i32Loop = 0; i32Loop < i32Count; i32Loop++)
            {
                // Reads exactly as many entries as the tag list counted, each with a two-byte tag
                // and a one-byte length. Entries must appear back to back in that form.
                i32Tag = byData[i32Inx];
                i32Tag <<= 8;
                i32Inx++;
                i32Tag += byData[i32Inx];
                i32Inx++;
                i32Len = byData[i32Inx];
                i32Inx++;              
  

                strTagStruture = m_strGetTagsName(i32Tag.ToString("X4"));

                trvDG11.Nodes.Add(i32Tag.ToString("X4") + "(" + strTagStruture.strName + ")");


                // Hex tags are printed byte by byte. Text tags are decoded as ASCII with each '<'
                // filler shown as a space.
                if (strTagStruture.bHexFormat == true)
                {
                    string strData="";
                    for (int i32Count1=0;i32Count1<i32Len;i32Count1++)
                        strData += byData[i32Inx+i32Count1].ToString("X2");

                    this.trvDG11.Nodes[trvDG11.Nodes.Count - 1].Nodes.Add(strData);
                }
                else
                {
                    string strData = System.Text.Encoding.ASCII.GetString(byData, i32Inx, i32Len);
                    strData = strData.Replace("<", " ");
                    this.trvDG11.Nodes[trvDG11.Nodes.Count - 1].Nodes.Add(strData);
                }
                // Moves to the next entry's tag after this value.
                i32Inx += i32Len;
            }            
        }


        /// <summary>
        /// Reply to the DG.12 select. It follows the same counter and read steps as for DG.11 and
        /// hands the reply to After_APDU_DG_12_Read1.
        /// </summary>
        private void After_APDU_SelectFile_DG_12(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_SelectFile_DG_12);
            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;

            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();

            m_i32ReadDataSize = 0;
            byte[] ReadMacData = ReadData1();
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_12_Read1);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(ReadMacData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(ReadMacData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(ReadMacData);
            }            
        }
        /// <summary>
        /// DG.12's 4-byte read. The size calculation accepts the 0x81 length form, as in the DG.11
        /// path.
        /// </summary>
        private void After_APDU_DG_12_Read1(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_12_Read1);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();
            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }
            byte[] byData = HexStringToByteArray(strData);
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3];
            }

            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            // A file of more than 127 bytes gives its length in the byte after 81.
            m_i32ReadDataSize = deciphered_output[1] == 0x81 ? deciphered_output[2] + 3 : (int)System.Convert.ToUInt32(deciphered_output[1]) + 2;
            for (int i32Loop = 0; i32Loop < 4; i32Loop++)
                m_byReadData[i32Loop] = deciphered_output[i32Loop];
            // Asks for the bytes after the first 4. For 6C 81 90 that is 0x90 + 3 - 4 = 143.
            byte[] byReadData = ReadData2(m_i32ReadDataSize - 4);

            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_12_Read2);
            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(byReadData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(byReadData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(byReadData);
            }
        }
        /// <summary>
        /// Rest of DG.12. The reply's length may use 0x81, as in the DG.11 path. The decrypted
        /// bytes are stored in txtDG_12 and parsed, then the walk continues.
        /// </summary>
        private void After_APDU_DG_12_Read2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_12_Read2);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;


            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;
            IncreaseSSCWith1();

            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }

            byte[] byData = HexStringToByteArray(strData);
            // A DO87 of more than 127 bytes gives its length in the byte after 81.
            int iLong = byData[1] == 0x81 ? 1 : 0;
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1 + iLong]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1 + iLong]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1 + iLong]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3 + iLong];
            }



            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1 + iLong]) - 1); i32Loop++)
                m_byReadData[i32Loop + 4] = deciphered_output[i32Loop];
            byte[] byReadData = new byte[m_i32ReadDataSize];
            MemCopy(byReadData, m_byReadData, m_i32ReadDataSize);
            txtDG_12.Text = ByteArrayToHexString(byReadData);
            // The DG.12 parse fills only its own labels and tree before the next tag is read.
            Analyze_DG_12();        
            m_vExecuteFile();
        }

        /// <summary>
        /// Parses DG.12 in the same layout as Analyze_DG_11 but requires tag 6C and writes to the
        /// DG.12 labels and tree. Names come from the same lookup, whose DG.12 cases include the
        /// 5F1A..5F1E, 5F55 and 5F56 tags.
        /// </summary>
        private void Analyze_DG_12()
        {
            byte[] byData = HexStringToByteArray(this.txtDG_12.Text);
            int i32Inx = 0;
            int i32Count = 0;
            int i32Len = 0;
            int i32Tag = 0;
            int i32Loop;
            cls_TagStruture strTagStruture;

            Control.CheckForIllegalCrossThreadCalls = false;

            // Any other first byte leaves every DG.12 label and the tree unchanged.
            if (byData[i32Inx] != 0x6C)
                return;

            labDG12_TagFile.Text = "Tag:" + byData[i32Inx].ToString("X2");

            // A length of more than 127 bytes follows 81 or 82 in one or two more bytes.
            int iLengthBytes = byData[1] == 0x81 ? 1 : byData[1] == 0x82 ? 2 : 0;
            int iLength = iLengthBytes == 0 ? byData[1] : iLengthBytes == 1 ? byData[2] : (byData[2] << 8) | byData[3];
            if (iLength != byData.Length - 2 - iLengthBytes)
            {
                labDG12_Len.Text = "Length:Fail";
                return;
            }
            labDG12_Len.Text = "Length:" + iLength.ToString("00");
            i32Inx = 2 + iLengthBytes;

            if (byData[i32Inx] != 0x5C)
                return;

            i32Inx++;
            i32Count = byData[i32Inx] / 2;
            this.labDG12_TagsCount.Text = "Tags Count:" + i32Count.ToString();
            i32Inx += (i32Count * 2) + 1;
            // The optional A0 and 0x02 elements are skipped the same way as in Analyze_DG_11
            // before the entries are read.
            if (byData[i32Inx] == 0xA0)
            {
                i32Inx++;

                labDG12_A0.Text = "Content-specific constructed data object of names:" + byData[i32Inx].ToString("000");
                i32Inx++;
            }
            if (byData[i32Inx] == 0x02)
            {
                i32Inx += 2;

                labDG12_Names.Text = "Number of other names:" + byData[i32Inx].ToString("00");
                i32Inx++;
            }

            trvDG12.Nodes.Clear();
            // Each listed tag becomes one node with one child holding its value.
            for (i32Loop = 0; i32Loop < i32Count; i32Loop++)
            {
                i32Tag = byData[i32Inx];
                i32Tag <<= 8;
                i32Inx++;
                i32Tag += byData[i32Inx];
                i32Inx++;
                i32Len = byData[i32Inx];
                i32Inx++;


                strTagStruture = m_strGetTagsName(i32Tag.ToString("X4"));

                this.trvDG12.Nodes.Add(i32Tag.ToString("X4") + "(" + strTagStruture.strName + ")");


                if (strTagStruture.bHexFormat == true)
                {
                    string strData = "";
                    for (int i32Count1 = 0; i32Count1 < i32Len; i32Count1++)
                        strData += byData[i32Inx + i32Count1].ToString("X2");

                    this.trvDG12.Nodes[trvDG12.Nodes.Count - 1].Nodes.Add(strData);
                }
                else
                {
                    string strData = System.Text.Encoding.ASCII.GetString(byData, i32Inx, i32Len);
                    strData = strData.Replace("<", " ");
                    this.trvDG12.Nodes[trvDG12.Nodes.Count - 1].Nodes.Add(strData);
                }
                i32Inx += i32Len;
            }            
        }

        /// <summary>
        /// Reply to the DG.13 select. It follows the same counter and read steps and hands the
        /// reply to After_APDU_DG_13_Read1.
        /// </summary>
        private void After_APDU_SelectFile_DG_13(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_SelectFile_DG_13);
            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;

            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();

            m_i32ReadDataSize = 0;
            byte[] ReadMacData = ReadData1();
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_13_Read1);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(ReadMacData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(ReadMacData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(ReadMacData);
            }            
        }
        /// <summary>
        /// DG.13's 4-byte read. The size calculation accepts the 0x81 length form, as in the DG.11
        /// and DG.12 paths.
        /// </summary>
        private void After_APDU_DG_13_Read1(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_13_Read1);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;
            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();
            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }
            byte[] byData = HexStringToByteArray(strData);
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3];
            }

            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            // A file of more than 127 bytes gives its length in the byte after 81.
            m_i32ReadDataSize = deciphered_output[1] == 0x81 ? deciphered_output[2] + 3 : (int)System.Convert.ToUInt32(deciphered_output[1]) + 2;
            for (int i32Loop = 0; i32Loop < 4; i32Loop++)
                m_byReadData[i32Loop] = deciphered_output[i32Loop];
            byte[] byReadData = ReadData2(m_i32ReadDataSize - 4);

            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_13_Read2);
            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(byReadData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(byReadData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(byReadData);
            }
        }
        /// <summary>
        /// Rest of DG.13. It is assembled like DG.11 and DG.12 and stored as hex in txtDG_13, then
        /// the walk moves to the next tag.
        /// </summary>
        private void After_APDU_DG_13_Read2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_13_Read2);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;


            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;
            IncreaseSSCWith1();

            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }

            byte[] byData = HexStringToByteArray(strData);
            // A DO87 of more than 127 bytes gives its length in the byte after 81.
            int iLong = byData[1] == 0x81 ? 1 : 0;
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1 + iLong]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1 + iLong]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1 + iLong]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3 + iLong];
            }



            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1 + iLong]) - 1); i32Loop++)
                m_byReadData[i32Loop + 4] = deciphered_output[i32Loop];
            byte[] byReadData = new byte[m_i32ReadDataSize];
            MemCopy(byReadData, m_byReadData, m_i32ReadDataSize);
            // The hex stays in the hidden text box. Analyze_DG_13 below has an empty body.
            txtDG_13.Text = ByteArrayToHexString(byReadData);
            Analyze_DG_13();
            m_vExecuteFile();
        }
        private void Analyze_DG_13()
        {
            
        }

        /// <summary>
        /// Reply to the DG.2 select. Same steps as the other selects, then After_APDU_DG_2_Read1
        /// handles the 4-byte read.
        /// </summary>
        private void After_APDU_SelectFile_DG_2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_SelectFile_DG_2);
            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;

            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();

            m_i32ReadDataSize = 0;
            byte[] ReadMacData = ReadData1();
            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_2_Read1);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(ReadMacData);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(ReadMacData);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(ReadMacData);
            }          
        }
        /// <summary>
        /// DG.2's 4-byte read. It expects two length bytes after the tag and marker byte and takes
        /// them as the number of bytes still to read. It keeps the 4 header bytes as hex, then
        /// starts 128-byte chunk reads at offset 4. 75 82 3A 10 leaves 0x3A10 = 14864 bytes to
        /// read.
        /// </summary>
        private void After_APDU_DG_2_Read1(object sender, System.EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_2_Read1);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;


            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }

            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            IncreaseSSCWith1();

            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }

            byte[] byData = HexStringToByteArray(strData);
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                deciphered[i32Loop] = byData[i32Loop + 3];
            }



            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);

            // Overwritten a few lines below. Only the 4 header bytes remain in the box.
            this.txtDG_2.Text = (ByteArrayToHexString(deciphered_output));
            m_i32ReadDataSize = (int)System.Convert.ToUInt32(deciphered_output[1]) + 2;

            // The box is rebuilt as the 4 header bytes. Each chunk handler appends its hex after
            // them, so the box grows into the whole file.
            txtDG_2.Text = "";
            for (int i32Loop = 0; i32Loop < 4; i32Loop++)
                txtDG_2.Text += deciphered_output[i32Loop].ToString("X2");

            // Big-endian two-byte count from decrypted bytes 2 and 3. Byte 1 is not checked.
            this.ImageTotalSize = deciphered_output[2];
            this.ImageTotalSize <<= 8;
            this.ImageTotalSize += deciphered_output[3];
            // The first chunk starts right after the 4 bytes already held.
            this.ImageOffset = 4;

            // Always asks for 128 bytes. The final step keeps only the bytes still owed.
            byte[] byData1 = this.ReadDataOffSet(128, ImageOffset);

            m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_2_Read2);

            if (rbISO14443A.Checked == true)
            {
                m_objSDK.ISO14443A_APDU(byData1);
            }

            if (rbISO14443B.Checked == true)
            {
                m_objSDK.ISO14443B_APDU(byData1);
            }

            if (rbISO7816.Checked == true)
            {
                m_objSDK.ISO7816_APDU(byData1);
            }
        }
        /// <summary>
        /// File offset of the next chunk. It starts at 4 and moves by 128 per chunk.
        /// </summary>
        private int ImageOffset;
        /// <summary>
        /// Bytes of DG.2 not yet appended, reduced by 128 after each chunk.
        /// </summary>
        private int ImageTotalSize;
        /// <summary>
        /// One 128-byte DG.2 chunk. It decrypts the chunk into m_byReadData from index 0 and
        /// appends its hex to txtDG_2. It asks for the next chunk or, when none are owed, parses
        /// the file and continues the walk. Total 300: 300→172 appends 128, 172→44 appends 128,
        /// 44→-84 restores 44 and appends 44.
        /// </summary>
        private void After_APDU_DG_2_Read2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(this.After_APDU_DG_2_Read2);

            byte[] RxData = m_objSDK.RxData;
            if (Special_Result(m_txtResponse) == false)
                return;
            


            if (RxData[2] - 3 == 2)
            {
                m_strResponse = "Err Code:" + RxData[RxData.Length - 3].ToString("X2")
                        + RxData[RxData.Length - 2].ToString("X2");
                m_txtResponse.Text = m_strResponse;
                return;
            }
            
            if (RxData[RxData.Length - 3] != 0x90)
                return;

            if (RxData[RxData.Length - 2] != 0x00)
                return;

            // Each chunk reply is counted before the next ReadDataOffSet steps the counter for its
            // command.
            IncreaseSSCWith1();
            string strData = "";
            for (int i32Loop = 0; i32Loop < RxData[2] - 3; i32Loop++)
            {
                strData += RxData[i32Loop + 6].ToString("X2");
            }
            byte[] byData = HexStringToByteArray(strData);
            // Takes byData[1] - 1 as the byte count. When byData[1] is 0x81 that is 128 bytes,
            // exactly one chunk.
            byte[] deciphered = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];
            byte[] deciphered_output = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
            {
                // The cryptogram is taken from index 4, one byte later than in the other read
                // handlers.
                deciphered[i32Loop] = byData[i32Loop + 4];
            }

            TripleDES decrypt_tripDES = TripleDES.Create();

            decrypt_tripDES.Key = byKS_ENC;
            decrypt_tripDES.Mode = CipherMode.CBC;
            decrypt_tripDES.Padding = PaddingMode.None;
            decrypt_tripDES.IV = new byte[8];
            decrypt_tripDES.CreateDecryptor().TransformBlock(deciphered, 0, deciphered.Length, deciphered_output, 0);
            // Each chunk overwrites the buffer from index 0. The hex appended earlier is the only
            // copy of previous chunks.
            for (int i32Loop = 0; i32Loop < (System.Convert.ToUInt32(byData[1]) - 1); i32Loop++)
                m_byReadData[i32Loop] = deciphered_output[i32Loop];

            // A result of zero or less means this was the last chunk. Adding 128 back gives the
            // number of its bytes that belong to the file.
            this.ImageTotalSize -= 128;
            // In the final step only ImageTotalSize bytes are appended, so request padding past
            // the file's end is dropped.
            if (this.ImageTotalSize <= 0)
            {
                this.ImageTotalSize += 128;

                byte[] byReadData = new byte[this.ImageTotalSize];
                MemCopy(byReadData, m_byReadData, this.ImageTotalSize);
                txtDG_2.Text += ByteArrayToHexString(byReadData);

                Analyze_DG_2();

                m_vExecuteFile();

            }
            else
            {
                // A middle chunk appends all byData[1] - 1 decrypted bytes, 128 in the 0x81 case.
                byte[] byReadData = new byte[(System.Convert.ToUInt32(byData[1]) - 1)];

                MemCopy(byReadData, m_byReadData, (System.Convert.ToInt32(byData[1]) - 1));

                txtDG_2.Text += ByteArrayToHexString(byReadData);
                // Next offset. ReadDataOffSet writes it as two bytes, so offsets stay below 65536.
                this.ImageOffset += 128;

                byte[] byData1 = this.ReadDataOffSet(128, ImageOffset);

                m_objSDK.DataReceive += new System.EventHandler(this.After_APDU_DG_2_Read2);

                if (rbISO14443A.Checked == true)
                {
                    m_objSDK.ISO14443A_APDU(byData1);
                }

                if (rbISO14443B.Checked == true)
                {
                    m_objSDK.ISO14443B_APDU(byData1);
                }

                if (rbISO7816.Checked == true)
                {
                    m_objSDK.ISO7816_APDU(byData1);
                }
            }
            
        }


        /// <summary>
        /// Splits the face-record header that starts at i32RawInx into fields and adds each one as
        /// hex under trvDG12_ImgHdr. Feature points go under trvDG2_FP. Whatever follows is decoded
        /// as a picture. The fixed fields take 34 bytes before the feature points and 12 after,
        /// each point takes 8, so with 2 points the picture starts 62 bytes in.
        /// </summary>
        private void m_vAnalyzeImage(byte[] byRawData,int i32RawInx)
        {

            // Both trees are cleared before they are filled, so an earlier passport's nodes do not
            // remain.
            this.trvDG12_ImgHdr.Nodes.Clear();
            string strData="";
            int i32Loop = 0;

            for (i32Loop = 0; i32Loop < 4; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            // Each node gets one child holding the field's raw bytes as hex, in the order read.
            this.trvDG12_ImgHdr.Nodes.Add("Form at identifier");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count-1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 4; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Version Number");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 4; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Legnth of Record");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 2; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Number of Facial Images");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);


            strData = "";
            for (i32Loop = 0; i32Loop < 4; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Fecial Record Data Length");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);


            strData = "";
            for (i32Loop = 0; i32Loop < 2; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            // The two bytes just read give the number of 8-byte feature points read further down.
            // "0002" means 2.
            int i32FeaturePoints = System.Convert.ToInt32(strData, 16);
            this.trvDG12_ImgHdr.Nodes.Add("Number of Feature Points");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);


            strData = "";
            for (i32Loop = 0; i32Loop < 1; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Gender");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 1; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Eye Color");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 1; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Hair Color");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 3; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Property Mask");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 2; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Expression");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
        

            strData = "";
            for (i32Loop = 0; i32Loop < 3; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Pose Angle");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 3; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Pose Angle Uncertainty");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);


            // Each feature point is one node with its 8 bytes as hex.
            this.trvDG2_FP.Nodes.Clear();
            // Feature points sit between the pose fields and the image information fields, so this
            // loop must run here to keep the index aligned.
            for (i32Loop = 0; i32Loop < i32FeaturePoints; i32Loop++)
            {
                strData = "";
                for (int i32Loop1 = 0; i32Loop1 < 8; i32Loop1++)
                {
                    strData += byRawData[i32RawInx].ToString("X2");
                    i32RawInx++;
                }

                this.trvDG2_FP.Nodes.Add("Feature Points:" + i32Loop.ToString());
                this.trvDG2_FP.Nodes[trvDG2_FP.Nodes.Count - 1].Nodes.Add(strData);
            }

            strData = "";
            for (i32Loop = 0; i32Loop < 1; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            // These fields follow the feature points, and their position depends on the point
            // count read above.
            this.trvDG12_ImgHdr.Nodes.Add("Face Image Type");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

            strData = "";
            for (i32Loop = 0; i32Loop < 1; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Image Data Type");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);


            strData = "";
            for (i32Loop = 0; i32Loop < 2; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Width");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            
            strData = "";
            for (i32Loop = 0; i32Loop < 2; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("High");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);

           
               strData = "";
               for (i32Loop = 0; i32Loop < 1; i32Loop++)
               {
                   strData += byRawData[i32RawInx].ToString("X2");
                   i32RawInx++;
               }
               this.trvDG12_ImgHdr.Nodes.Add("Image Color Space");
               this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);            
           
            strData = "";
            for (i32Loop = 0; i32Loop < 1; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Source Type");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            
            strData = "";
            for (i32Loop = 0; i32Loop < 2; i32Loop++)
            {
                strData += byRawData[i32RawInx].ToString("X2");
                i32RawInx++;
            }
            this.trvDG12_ImgHdr.Nodes.Add("Device Type");
            this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            
            
                strData = "";
                for (i32Loop = 0; i32Loop < 2; i32Loop++)
                {
                    strData += byRawData[i32RawInx].ToString("X2");
                    i32RawInx++;
                }
                this.trvDG12_ImgHdr.Nodes.Add("Quality");
                this.trvDG12_ImgHdr.Nodes[trvDG12_ImgHdr.Nodes.Count - 1].Nodes.Add(strData);
            
            

            // Everything after the header is handed to the picture decoder. The stream is left
            // open because Image.FromStream needs its source for as long as the image is used.
            System.IO.Stream s = new System.IO.MemoryStream(byRawData, i32RawInx, byRawData.Length - i32RawInx);
            // GDI+ reads JPEG but not JPEG 2000: a format it cannot read throws ArgumentException
            // and leaves the picture box empty, as in frmEPassport_Photo.
            System.Drawing.Image img;
            try
            {
                img = System.Drawing.Image.FromStream(s);
            }
            catch (ArgumentException)
            {
                return;
            }
            this.pictureBox1.Image = img;

        }
        /// <summary>
        /// Parses DG.2 from txtDG_2. It expects tag 75 and a two-byte length, a 7F61 group whose
        /// count element gives the image count, and a 7F60 group holding an A1 header template
        /// shown in trvDG2_BHT. A 5F2E or 7F2E element follows, whose value m_vAnalyzeImage
        /// decodes. Every mismatch returns and leaves later labels and trees unchanged.
        /// </summary>
        private void Analyze_DG_2()
        {
            byte[] byData = HexStringToByteArray(this.txtDG_2.Text);
            int i32Inx = 0;
            int i32Count = 0;
            int i32Len = 0;
            int i32Tag;

            Control.CheckForIllegalCrossThreadCalls = false;

            // With image reading unticked, no DG.2 read happens and this method is not called.
            if (byData[0] != 0x75)
                return;
            this.labDG2_TagFile.Text = "Tag:" + byData[0].ToString("X2");

            // Bytes 2 and 3 are read as a big-endian length without checking byte 1.
            i32Len = byData[2];
            i32Len <<= 8;
            i32Len += byData[3];

            this.labDG2_Len.Text = "Length:" + i32Len.ToString("00000");
            // Index 4 is the first byte after the tag and length.
            i32Inx = 4;
            i32Tag = byData[i32Inx];
            i32Tag <<= 8;
            i32Inx++;
            i32Tag += byData[i32Inx];
            if (i32Tag != 0x7F61)
                return;

            // The index points at the tag's second byte. Adding 4 skips three length bytes, so
            // this length is expected in the three-byte form.
            i32Inx += 4;

            // Expects the count element 02 01 nn. Adding 2 lands on nn, which is shown as the
            // image count.
            if (byData[i32Inx] != 0x02)
                return;

            // Skips the element's tag and length to reach the count byte.
            i32Inx += 2;
            this.labDG2_Imgs.Text = "Image Count:" + byData[i32Inx].ToString("0");

            // Moves past the count byte to the 7F60 tag.
            i32Inx ++;
            i32Tag = byData[i32Inx];
            i32Tag <<= 8;
            i32Inx ++;
            i32Tag += byData[i32Inx];
            if (i32Tag != 0x7F60)
                return;

            // Skips three length bytes again and lands on the A1 template tag.
            i32Inx += 4;

            // Without the A1 template here, neither the template tree nor the image is filled.
            if ((byData[i32Inx] != 0xA1))
                return;
            i32Inx++;
            i32Count = byData[i32Inx];

            this.trvDG2_BHT.Nodes.Clear();
            // The template length counts down once per byte read, tag, length and value alike. A1
            // 07 80 02 01 01 81 01 02 gives two nodes: 80 with value 0101 and 81 with value 02.
            while (i32Count > 0)
            {
                i32Inx++;
                i32Count--;
                string strTagName=m_strGetBHTName(byData[i32Inx]);
                this.trvDG2_BHT.Nodes.Add(byData[i32Inx].ToString("X2") + "(" + strTagName+ ")");

                i32Inx++;
                i32Count--;
                string strData = "";
                // Reads as many value bytes as the entry's length byte, appending each as hex.
                for (int i32Loop1=byData[i32Inx],i32Loop2=0;i32Loop2<i32Loop1;i32Loop2++)
                {
                    i32Inx++;
                    i32Count--;
                    strData += byData[i32Inx].ToString("X2");
                }

                this.trvDG2_BHT.Nodes[trvDG2_BHT.Nodes.Count - 1].Nodes.Add(strData);
            }
            


            // Moves to the byte after the template and reads a two-byte tag.
            i32Inx++;
            i32Tag = byData[i32Inx];
            i32Inx++;
            i32Tag <<= 8;
            i32Tag += byData[i32Inx];
            // Either tag is accepted for the image data element.
            if (i32Tag != 0x5F2E && i32Tag != 0x7F2E)
                return;

            // The index points at the tag's second byte. Adding 4 skips three length bytes to
            // reach the record's first header byte.
            i32Inx += 4;
            m_vAnalyzeImage(byData, i32Inx);
        }
        #endregion                

    }
}
