/*
 * Shows the records of a Japanese driver's license barcode in a five-column list. A caller sets
 * g_strRawData to a hex string before the form loads. The Load handler then calls ShowInfo, which
 * turns the hex into bytes and walks them as records: a one-byte item code, a one-byte length,
 * then that many content bytes. Each record's code picks its label from m_strGetItemName and picks
 * one of three decoders for the Data column: JIS X 0208 text, era dates, or 7-bit text. All three
 * decoders use the ISO-2022-JP encoding (code page 50221).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;

#pragma warning disable 1591

//**************************************************************************
//
//   Function Class
//
//      frmJDL_Info
//
//   Description
//
//      JDL Class.
//
//   USAGE / ALGORITHM 
//
//*--------------------------------------------------------------------------
//   PROCESS FLOW
//
//      Shows the detail of infomation stored in the barcode
//      of japanese driver license.
//
//*--------------------------------------------------------------------------

namespace TelvaRia
{
    public class frmJDL_Info : Form
    {
        /// <summary>
        /// Hex text of the whole barcode payload, two characters per byte. It must be set before
        /// the form's Load event fires, because that event reads it at once through ShowInfo.
        /// </summary>
        public String g_strRawData;

        //**************************************************************************
        //   Function Name  : HexStringToByteArray
        //   Description    : Converts a hex string to a byte array
        //   Parameters     :
        //      strData     : hex string
        //   Return Values  : byte array
        //   Algorithm      : none
        //   Exceptions     : none
        //**************************************************************************
        private byte[] HexStringToByteArray(String strData)
        {
            // Each pair of hex characters becomes one byte, so "12FF" gives { 0x12, 0xFF }. A null
            // string throws on Length. A non-hex pair makes Convert.ToByte throw FormatException.
            byte[] byData;

            // Integer division drops an odd trailing character, so "12F" gives the single byte
            // 0x12.
            byData = new byte[strData.Length / 2];
            for (int i = 0; i < strData.Length / 2; i++)
            {
                byData[i] = Convert.ToByte(strData.Substring(i * 2, 2), 16);
            }

            return byData;
        }


        public frmJDL_Info()
        {
            // InitializeComponent also hooks frmJDL_Info_Load, so the list fills when the form is
            // first shown, not here.
            InitializeComponent();
        }

        //**************************************************************************
        //   Function Name  : frmJDL_Info_Load
        //   Description    : Form load event
        //   Parameters     :
        //      sender      :
        //      e           :
        //   Return Values  : none
        //   Algorithm      : none
        //   Exceptions     : none
        //**************************************************************************
        private void frmJDL_Info_Load(object sender, EventArgs e)
        {
            // The list is built once per load, from whatever g_strRawData holds at that moment.
            ShowInfo();
        }

        //**************************************************************************
        //   Function Name  : ShowInfo
        //   Description    : Make a ListView data with raw data,
        //                    and shows it.
        //   Parameters     : none
        //   Return Values  : none
        //   Algorithm      : none
        //   Exceptions     : none
        //**************************************************************************
        private void ShowInfo()
        {
            // i is the read position in byData. Each pass of the loop leaves it on the next
            // record's item code.
            byte[] byData;
            int i=0;

            //Get bytearray from hexstring
            byData = this.HexStringToByteArray(this.g_strRawData);

            if (byData == null) return;

            // Clearing first means that running ShowInfo again replaces the rows instead of adding
            // to them.
            lsvInfo.Items.Clear();

            // The walk ends at an 0xFF item code or once i reaches 880. The check runs only at the
            // start of a record, so the content bytes are read from byData without a bounds check
            // of their own. The data must therefore hold a terminator, or records that end inside
            // the array.
            while (i < 880)
            {
                //Reaches at packet end
                if (byData[i] == 0xFF) return;

                // The code is kept because i moves on past it before the switch below picks the
                // decoder.
                byte bytecode = byData[i];

                //Content Name
                lsvInfo.Items.Add(this.m_strGetItemName(byData[i]));
                // Column order is fixed by InitializeComponent. The item's own text is Content
                // (index 0). The added sub-items are Item No. (1), Length (2), Data (3) and Raw
                // Data (4). The three blank ones are filled later in the loop.
                lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems.Add(byData[i].ToString("X2"));
                lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems.Add("");
                lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems.Add("");
                lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems.Add("");

                i++;

                //Set Content length.
                int length = byData[i];
                // The length is one unsigned byte, so a record carries 0 to 255 content bytes. A
                // zero length gives an empty byItem and an empty raw string.
                lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems[2].Text = length.ToString();

                // Example: the bytes 19 03 31 32 33 FF give one row. The code is 0x19, so the
                // default branch shows "123". The length is 3 and the raw text is "313233". i then
                // lands on 5, where the 0xFF ends the walk.
                String strRaw = "";
                byte[] byItem = new byte[length];

                //copy content's bytedata and rawdata
                for (int j = 0; j < length; j++)
                {
                    i++;
                    strRaw = strRaw + byData[i].ToString("X2");
                    byItem[j] = byData[i];
                }

                //add to listbox
                switch (bytecode)
                {
                    // These codes hold JIS X 0208 double-byte text, so their bytes go through
                    // m_strGetJIS, which adds the kanji escape sequence first.
                    case 0x12:
                    case 0x13:
                    case 0x14:
                    case 0x15:
                    case 0x17:
                    case 0x1A:
                    case 0x1C:
                    case 0x1D:
                    case 0x1E:
                    case 0x1F:
                    case 0x20:
                        lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems[3].Text = m_strGetJIS(byItem);
                        break;
                    // These codes hold era dates, and m_strGetDate needs at least seven characters
                    // in their content.
                    case 0x16:
                    case 0x18:
                    case 0x1B:
                    case 0x22:
                    case 0x23:
                    case 0x24:
                    case 0x25:
                    case 0x26:
                    case 0x27:
                    case 0x28:
                    case 0x29:
                    case 0x2A:
                    case 0x2B:
                    case 0x2C:
                    case 0x2D:
                    case 0x2E:
                    case 0x2F:
                    case 0x30:
                    case 0x31:
                    case 0x32:
                        lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems[3].Text = m_strGetDate(byItem);
                        break;
                    // Code 0x11 keeps an empty Data column. Its content still shows in Raw Data.
                    case 0x11:
                        break;
                    // Codes 0x19 and 0x21, and any unlisted code, are shown as 7-bit text. An
                    // unlisted code also gets an empty Content label from m_strGetItemName.
                    default:
                        lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems[3].Text = m_strGetASCII(byItem);
                        break;
                }

                // The raw hex is shown for every record, whichever decoder was used.
                lsvInfo.Items[lsvInfo.Items.Count - 1].SubItems[4].Text = strRaw;

                // Moves from the last content byte onto the next record's item code.
                i++;
            }
        }

        //**************************************************************************
        //   Function Name  : m_strGetJIS
        //   Description    : Returns japanese string converted from JIS X 0208
        //   Parameters     : 
        //      byData      : Input data
        //   Return Values  : Japanese string
        //   Algorithm      : none
        //   Exceptions     : none
        //**************************************************************************
        private String m_strGetJIS(byte[] byData)
        {
            // Without the three-byte prefix, the ISO-2022-JP decoder would start in ASCII mode and
            // show each byte pair as two plain characters, not one kanji.
            byte[] byJIS = new byte[byData.Length + 3];

            //byte code "ESC $ B" is a escape-sequence used in JIS-code to
            //change character set to "JIS X 0208".
            byJIS[0] = 0x1B;
            byJIS[1] = 0x24;
            byJIS[2] = 0x42;
            // Content is copied after the escape, so the output has the same number of bytes as
            // the input plus three.
            for (int i = 0; i < byData.Length; i++)
            {
                byJIS[i + 3] = byData[i];
            }

            //Encoding 50221 means ISO-2022-JP which can carry JIS X 0208
            return System.Text.Encoding.GetEncoding(50221).GetString(byJIS);
        }

        //**************************************************************************
        //   Function Name  : m_strGetDate
        //   Description    : Returns date string japanese literal notation
        //   Parameters     : 
        //      byData      : Input data
        //   Return Values  : date string in japanese
        //   Algorithm      : none
        //   Exceptions     : none
        //**************************************************************************
        private String m_strGetDate(byte[] byData)
        {
            String strData;
            String strReturn;

            //Make a string with 7bit-ascii code.
            //Encoding 50221 means ISO-2022-JP, however, this is a 7 bit string
            //so that it can be handled as ASCII.
            strData = System.Text.Encoding.GetEncoding(50221).GetString(byData);

            // The first character picks the era. The next six are year, month and day, two digits
            // each. Example: "3630415" gives 昭和63年04月15日.
            strReturn = "";

            //Meiji(M), Taisho(T), Showa(S), Heisei(H) or Reiwa(R).
            if(strData.Substring(0,1)=="1") strReturn="明治";
            // The tests are separate ifs, not an else chain. A first character outside 1 to 5
            // leaves the era prefix empty, and the digits are still formatted.
            if(strData.Substring(0,1)=="2") strReturn="大正";
            if(strData.Substring(0,1)=="3") strReturn="昭和";
            if(strData.Substring(0,1)=="4") strReturn="平成";
            if(strData.Substring(0,1)=="5") strReturn="令和";
            
            // Substring(5, 2) throws ArgumentOutOfRangeException if the decoded content is shorter
            // than seven characters.
            strReturn = strReturn + strData.Substring(1, 2) + "年";
            strReturn = strReturn + strData.Substring(3, 2) + "月";
            strReturn = strReturn + strData.Substring(5, 2) + "日";

            return strReturn;
        }

        //**************************************************************************
        //   Function Name  : m_strGetASCII
        //   Description    : Returns string converted from ASCII
        //   Parameters     : 
        //      byData      : Input data
        //   Return Values  : string in ASCII
        //   Algorithm      : none
        //   Exceptions     : none
        //**************************************************************************
        private String m_strGetASCII(byte[] byData)
        {
            // The decoder starts in ASCII mode, so 7-bit bytes come out unchanged. An ISO-2022-JP
            // escape sequence inside the content would switch the character set for the bytes
            // after it.
            return System.Text.Encoding.GetEncoding(50221).GetString(byData);
        }

        //**************************************************************************
        //   Function Name  : m_strGetItemName
        //   Description    : Returns item name of JDL barcode.
        //   Parameters     : 
        //      byData      : Item code
        //   Return Values  : item name
        //   Algorithm      : none
        //   Exceptions     : none
        //**************************************************************************
        private String m_strGetItemName(byte byData)
        {
            // Codes without a case return this empty string, so the Content column stays blank for
            // them. ShowInfo still fills the other columns.
            String strReturn = "";
            switch (byData)
            {
                case 0x11:		//1.0
                    strReturn = "JIS X0208 制定年番号";
                    break;
                case 0x12:	//2.1
                    strReturn = "氏 名";
                    break;
                case 0x13:	//2.2
                    strReturn = "呼び名(カナ)";
                    break;
                case 0x14:	//2.3
                    strReturn = "通称名";
                    break;
                case 0x15:	//2.4
                    strReturn = "統一氏名(カナ)";
                    break;
                case 0x16:	//2.5
                    strReturn = "生 年 月 日";
                    break;
                case 0x17:	//2.6
                    strReturn = "住 所";
                    break;
                case 0x18:	//3.1
                    strReturn = "交付年月日";
                    break;
                case 0x19:	//3.2
                    strReturn = "照会番号";
                    break;
                case 0x1A:	//3.3
                    strReturn = "免許証の色区分";
                    break;
                case 0x1B:	//3.4
                    strReturn = "有効期間の末日";
                    break;
                case 0x1C:	//3.5
                    strReturn = "免許の条件1";
                    break;
                case 0x1D:	//3.6
                    strReturn = "免許の条件2";
                    break;
                case 0x1E:	//3.7
                    strReturn = "免許の条件3";
                    break;
                case 0x1F:	//3.8
                    strReturn = "免許の条件4";
                    break;
                case 0x20:	//4.0
                    strReturn = "公安委員会名";
                    break;
                case 0x21:    //-
                    strReturn = "免許証の番号";
                    break;

                case 0x22:	//7.0
                    strReturn = "免許の年月日(二・小・原)";
                    break;
                case 0x23:	//7.1
                    strReturn = "免許の年月日(他)";
                    break;
                case 0x24:	//7.2
                    strReturn = "免許の年月日(二種)";
                    break;
                case 0x25:	//7.3
                    strReturn = "免許の年月日(大型)";
                    break;
                case 0x26:	//7.4
                    strReturn = "免許の年月日(普通)";
                    break;
                case 0x27:	//7.5
                    strReturn = "免許の年月日(大特)";
                    break;
                case 0x28:	//7.6
                    strReturn = "免許の年月日(大自二)";
                    break;
                case 0x29:	//7.7
                    strReturn = "免許の年月日(普自二)";
                    break;
                case 0x2A:	//7.8
                    strReturn = "免許の年月日(小特)";
                    break;
                case 0x2B:	//7.9
                    strReturn = "免許の年月日(原付)";
                    break;
                case 0x2C:	//7.10
                    strReturn = "免許の年月日(け引)";
                    break;
                case 0x2D:	//7.11
                    strReturn = "免許の年月日(大二)";
                    break;
                case 0x2E:	//7.12
                    strReturn = "免許の年月日(普二)";
                    break;
                case 0x2F:	//7.13
                    strReturn = "免許の年月日(大特二)";
                    break;
                case 0x30:	//7.14
                    strReturn = "免許の年月日(け引二)";
                    break;
                case 0x31:	//7.15
                    strReturn = "免許の年月日(中型)";
                    break;
                case 0x32:	//7.16
                    strReturn = "免許の年月日(中二)";
                    break;

                default:
                    break;
            }

            return strReturn;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Frees the designer container only on an explicit dispose. The base call disposes the
        /// list view and its columns as child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The five columns are added in the order Content, Item No., Length, Data, Raw Data. That
        /// order must match the sub-item indices that ShowInfo writes.
        /// </summary>
        private void InitializeComponent()
        {
            this.lsvInfo = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lsvInfo
            // 
            this.lsvInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader3});
            this.lsvInfo.FullRowSelect = true;
            this.lsvInfo.Location = new System.Drawing.Point(12, 12);
            this.lsvInfo.Name = "lsvInfo";
            this.lsvInfo.Size = new System.Drawing.Size(1184, 706);
            this.lsvInfo.TabIndex = 0;
            this.lsvInfo.UseCompatibleStateImageBehavior = false;
            this.lsvInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Content";
            this.columnHeader4.Width = 220;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Item No.";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Length";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Data";
            this.columnHeader5.Width = 350;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Raw Data";
            this.columnHeader3.Width = 450;
            // 
            // frmJDL_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1208, 730);
            this.Controls.Add(this.lsvInfo);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmJDL_Info";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License Infomation";
            this.Load += new System.EventHandler(this.frmJDL_Info_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Detail-view list that ShowInfo fills with one row per barcode record.
        /// </summary>
        private System.Windows.Forms.ListView lsvInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
    }
}
