/*
 * Drives a three-step exchange with a passport chip through the shared reader object m_objSDK and
 * shows the result in a text box supplied by the host. The send button subscribes
 * m_objSDK_DataReceive to DataReceive and sends a select for file 1E. Each reply handler
 * unsubscribes itself, checks the frame, subscribes the next handler and sends the next command,
 * so the chain runs select, ReadData1, AnalyzeRead1, and the last handler decodes the payload with
 * AnalyzeEFCOM. A failed check ends the chain with none of the three handlers left subscribed.
 * Each step picks the ISO14443A or ISO14443B send call from PassportType, and re-parenting the
 * form detaches all three handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class frmEPassport_COM : Form
    {
        /// <summary>
        /// Last formatted result text. Each reply handler rebuilds it from scratch, and it is
        /// copied back into the shared box when the form is shown again.
        /// </summary>
        private string m_strResponse = "";              //回應訊息
        /// <summary>
        /// Set by the host before use, since nothing here assigns it. Send returns early while it
        /// is null, and the reply handlers assume it is set.
        /// </summary>
        public ObvaRa.cls_MP_SDK m_objSDK;       //指令處理工具
        /// <summary>
        /// Output box supplied by the host and shared with other forms, which is why Shown rewrites
        /// it from m_strResponse.
        /// </summary>
        public RichTextBox m_txtResponse;              //回應給用戶的指令縮放方塊
        /// <summary>
        /// Used only by the Add button, to store a command package.
        /// </summary>
        public frmConfigCommand m_frmConfigCommand;      //指令集功能表單
        //===============================================================================
        //                              回應訊息
        //===============================================================================
        public string strResponse
        {
            get { return m_strResponse; }
        }
        //===============================================================================
        //                              建構式
        //===============================================================================
        public frmEPassport_COM()
        {
            InitializeComponent();
            // A Form must have TopLevel set to false before it can be placed inside another
            // control, which is how this panel is hosted.
            this.TopLevel = false;
        }
        //===============================================================================
        // 當用戶按下Send Command按鈕
        //=============================================================================== 
        private void btnSendCommmand_Click(object sender, EventArgs e)
        {
            // Without the reader object there is nothing to send to, so the click is ignored.
            if (m_objSDK == null) return;
            //1.加入處理Response的函式
            // The read steps of an earlier chain are taken off, so the select's reply is handled
            // once.
            m_objSDK.DataReceive -= m_vReadData;
            m_objSDK.DataReceive -= m_vReadData2;
            m_objSDK.DataReceive -= m_objSDK_DataReceive;
            // Removing before adding keeps the subscription count at one, even after repeated
            // clicks whose replies never came.
            m_objSDK.DataReceive += m_objSDK_DataReceive;
            //2.清空Response訊息
            m_strResponse = "";
            // Clearing the box here means a chain that stops on a failed length check leaves it
            // empty rather than showing an older result.
            m_txtResponse.Text = "";
            //3.送出指令
            try
            {
                // PassportType 0 sends through the ISO14443A path, and any other value uses
                // ISO14443B. The same rule is repeated at every later step.
                if (m_objSDK.PassportType == 0) m_objSDK.ISO14443A_APDU(m_objSDK.SelectFile("1E"));
                else m_objSDK.ISO14443B_APDU(m_objSDK.SelectFile("1E"));
            }
            catch (Exception ex)
            {
                // A select that cannot be built or sent (no authentication yet, say) shows why and
                // waits for no reply.
                m_objSDK.DataReceive -= m_objSDK_DataReceive;
                m_strResponse = ex.Message;
                m_txtResponse.Text = m_strResponse;
            }
        }
        //===============================================================================
        // 當指令表單秀出來
        //===============================================================================
        private void frmEPassport_COM_Shown(object sender, EventArgs e)
        {
            // The box is shared, so showing this form restores its own last result. Before the
            // host supplies the box there is nothing to write to.
            if (m_txtResponse == null) return;
            m_txtResponse.Text = m_strResponse;
        }
        //===============================================================================
        // 當指令表單的母表單改變時
        //===============================================================================
        private void frmEPassport_COM_ParentChanged(object sender, EventArgs e)
        {
            //先解除處理Response的函式
            try
            {
                // Every step's handler is detached whenever the panel is moved to a new parent.
                // The try block covers the case where m_objSDK is still null.
                m_objSDK.DataReceive -= m_objSDK_DataReceive;
                m_objSDK.DataReceive -= m_vReadData;
                m_objSDK.DataReceive -= m_vReadData2;
            }
            catch
            {
            }
        }
        //===============================================================================
        // 當用戶按下Information按鈕
        //===============================================================================
        private void btnInformation_Click(object sender, EventArgs e)
        {
            //準備訊息
            frmInformation objFrmInformation = new frmInformation();
            // The dialog title is taken from the toolbar label text. The button that opens this
            // dialog starts with Visible set to false.
            objFrmInformation.g_strCommandName = this.labCommand.Text;
            string strMessage = "Follow the ISO14443A standard command to get card UID.";
            objFrmInformation.g_strContent = strMessage;
            //啟動表單
            objFrmInformation.ShowDialog();
            // ShowDialog blocks until the dialog closes, and a form shown modally is not disposed
            // on close, so it is disposed here.
            objFrmInformation.Dispose();
        }
        //===============================================================================
        // 當Select File的Response訊息到來
        //===============================================================================
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            //先解除處理Response的函式
            m_objSDK.DataReceive -= m_objSDK_DataReceive;
            //處理該函式
            //1.找出Response的資料
            byte[] byData = m_objSDK.RxData;
            if (byData == null) return;
            // A valid frame is byData[2] + 4 bytes long, so byData[2] = 10 means 14 bytes. A null
            // or mismatched frame returns silently, and because the handler has already
            // unsubscribed, the chain ends there.
            int iMaxLength = m_objSDK.RxData.Length;            //資料長度
            //2.資料長度檢查
            if (byData[2] + 4 != iMaxLength) return;
            //3.將資料顯示
            //(1)變更該表單的訊息
            m_strResponse = "";
            //(2)回應時間
            m_strResponse += "Response Time:" + System.DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            //(3)針對成功FAIL來看
            if (byData[5] != 1)     //代表失敗
            {
                // byData[5] holds the reader status. Any value but 1 is shown as two hex digits,
                // followed by the name GetReaderErrorName gives it.
                m_strResponse += "Response Error:" + byData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(byData[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else     //代表成功
            {
                //讀卡機會正常完成
                if (byData[5] == 0x01)
                {
                    //判斷晶片是否有回應
                    if ((byData[byData.Length - 3] != 0x90) || (byData[byData.Length - 2] != 0x00))
                    {
                        // The reader finished, but the chip status bytes at Length-3 and Length-2
                        // are not 90 00. In a 14-byte frame these are indices 11 and 12.
                        m_strResponse += "Response Fail" + Environment.NewLine;
                        m_txtResponse.Text = m_strResponse;
                    }
                    else
                    {
                        // This runs only after the select is answered with 90 00, and before
                        // ReadData1 builds the next command, so that command is built after the
                        // counter step.
                        m_objSDK.IncreaseSSCWith1();
                        //加入處理Response的程序
                        m_objSDK.DataReceive -= m_vReadData;
                        // The read handler is attached before the command goes out, so a reply
                        // that arrives at once still finds it.
                        m_objSDK.DataReceive += m_vReadData;
                        if (m_objSDK.PassportType == 0) m_objSDK.ISO14443A_APDU(m_objSDK.ReadData1());
                        else m_objSDK.ISO14443B_APDU(m_objSDK.ReadData1());
                    }
                }
            }
        }
        //===============================================================================
        // 當Read的Response訊息到來
        //===============================================================================
        private void m_vReadData(object sender, EventArgs e)
        {
            //先解除處理Response的函式
            m_objSDK.DataReceive -= m_vReadData;
            //讀取Response過來的值
            //1.找出Response的資料
            byte[] byData = m_objSDK.RxData;
            if (byData == null) return;
            // The same frame rule as the select reply applies: byData[2] + 4 bytes in total,
            // otherwise the chain stops here.
            int iMaxLength = m_objSDK.RxData.Length;            //資料長度

            //2.資料長度檢查
            if (byData[2] + 4 != iMaxLength) return;
            //3.將資料顯示
            //(1)變更該表單的訊息
            m_strResponse = "";
            //(2)回應時間
            m_strResponse += "Response Time:" + System.DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            //(3)針對成功FAIL來看
            if (byData[5] != 1)     //代表失敗
            {
                m_strResponse += "Response Error:" + byData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(byData[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else if (byData[5] == 0x01)     //讀卡機會正常完成
            {
                //判斷晶片是否有回應
                if ((byData[byData.Length - 3] != 0x90) || (byData[byData.Length - 2] != 0x00))
                {
                    m_strResponse += "Response Fail" + Environment.NewLine;
                    m_txtResponse.Text = m_strResponse;
                }
                else
                {
                    //晶片已經正常回應，將回應值放到byData
                    byte[] byData2 = new byte[byData[2] - 3];
                    // Copies byData[2] - 3 bytes starting at index 6. For a 14-byte frame with
                    // byData[2] = 10, that is 7 bytes at indices 6 to 12, so the chip's 90 00 at
                    // indices 11 and 12 is included and only the final byte is left out.
                    for (int i = 0;i < byData[2] - 3;i ++)
                    {
                        byData2[i] = byData[i + 6];
                    }
                    //加入處理Response的程序
                    m_objSDK.DataReceive -= m_vReadData2;
                    m_objSDK.DataReceive += m_vReadData2;
                    // AnalyzeRead1 turns the first read's payload into the next command.
                    // m_vReadData2 is attached before it is sent, so it is ready to take the
                    // reply.
                    if (m_objSDK.PassportType == 0) m_objSDK.ISO14443A_APDU(m_objSDK.AnalyzeRead1(byData2));
                    else m_objSDK.ISO14443B_APDU(m_objSDK.AnalyzeRead1(byData2));

                }
            }
        }
        //===============================================================================
        // 當Read的Response訊息到來
        //===============================================================================
        private void m_vReadData2(object sender, EventArgs e)
        {
            //先解除處理Response的函式
            m_objSDK.DataReceive -= m_vReadData2;
            //讀取Response過來的值
            //1.找出Response的資料
            byte[] byData = m_objSDK.RxData;
            if (byData == null) return;
            // This is the final step. It makes the same frame and status checks as the two steps
            // before it and sends no further command.
            int iMaxLength = m_objSDK.RxData.Length;            //資料長度
            //2.資料長度檢查
            if (byData[2] + 4 != iMaxLength) return;
            //3.將資料顯示
            //(1)變更該表單的訊息
            m_strResponse = "";
            //(2)回應時間
            m_strResponse += "Response Time:" + System.DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            //(3)針對成功FAIL來看
            if (byData[5] != 1)     //代表失敗
            {
                m_strResponse += "Response Error:" + byData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(byData[5]);
                m_txtResponse.Text = m_strResponse;
            }
            else     //代表成功
            {
                //讀卡機會正常完成
                if (byData[5] == 0x01)
                {
                    //判斷晶片是否有回應
                    if ((byData[byData.Length - 3] != 0x90) || (byData[byData.Length - 2] != 0x00))
                    {
                        m_strResponse += "Response Fail" + Environment.NewLine;
                        m_txtResponse.Text = m_strResponse;
                        // Returning here skips the write at the end of the else branch, since the
                        // box has already been set.
                        return;
                    }
                    // From here the text is built up and written to the box only once, after
                    // decoding.
                    m_strResponse += "Response OK" + Environment.NewLine;
                    //晶片已經正常回應，將回應值放到byData
                    byte[] byData2 = new byte[byData[2] - 3];
                    // The same slice as in m_vReadData: byData[2] - 3 bytes from index 6, which
                    // carries the chip's two status bytes along with the data.
                    for (int i = 0; i < byData[2] - 3; i++)
                    {
                        byData2[i] = byData[i + 6];
                    }
                    //分析byData2
                    byte[] byRaw =m_objSDK.AnalyzeRead2(byData2);
                    // AnalyzeRead2's output is shown in full as hex, before the field-by-field
                    // breakdown that follows.
                    m_strResponse += "Raw Data:" + m_objSDK.ByteArrayToHexString(byRaw) + Environment.NewLine;
                    m_strResponse += AnalyzeEFCOM(byRaw);
                }
                // Reached after a successful decode. The error branch above writes the box itself.
                m_txtResponse.Text = m_strResponse;
            }
        }
        //===============================================================================
        // 分析EF.COM
        //===============================================================================
        private string AnalyzeEFCOM(byte[] byData)
        {
            // Decodes at fixed positions rather than walking the tags: the outer tag is at 0, its
            // length at 1, then elements at 2, 9 and 18. Each element is shown only when its tag
            // bytes match, and the printed length byte is never used to size the data that is
            // read.
            string strRTn = System.Environment.NewLine;
            strRTn += "File Type:" + ((byData[0]==0x60)?"Common Data Elements":"Unknow");
            strRTn += "(" + byData[0].ToString("X2") + ")" + System.Environment.NewLine;
            // byData[1] is printed as a decimal number, so 0x16 prints as 22.
            strRTn += "All Data Length:" + byData[1].ToString() + System.Environment.NewLine;
            //如果第2 Tag如果是5F 01（LDS Version number）
            if (byData[2] == 0x5f && byData[3]==0x01)
            {
                strRTn += System.Environment.NewLine;
                strRTn += "Tag:" + byData[2].ToString("X2") + byData[3].ToString("X2")+"(LDS Version number)" + System.Environment.NewLine;
                strRTn += "Tag Length:" + byData[4].ToString() + System.Environment.NewLine;
                string strVersion = "";
                // Takes exactly 4 bytes, indices 5 to 8, as ASCII whatever byData[4] says, which
                // places the next tag at index 9.
                strVersion = System.Text.Encoding.ASCII.GetString(byData, 5, 4);
                strRTn += "Tag Data:" + strVersion + System.Environment.NewLine;
            }
            //如果第3 Tag如果是5F 36（Unicode Version number）
            if (byData[9] == 0x5f && byData[10] == 0x36)
            {
                strRTn += System.Environment.NewLine;
                strRTn += "Tag:" + byData[9].ToString("X2") + byData[10].ToString("X2")+"(Unicode Version number)" + System.Environment.NewLine;
                strRTn += "Tag Length:" + byData[11].ToString() + System.Environment.NewLine;
                string strVersion = "";
                // Takes exactly 6 bytes, indices 12 to 17, which places the tag list at index 18.
                strVersion = System.Text.Encoding.ASCII.GetString(byData, 12, 6);
                strRTn += "Tag Data:" + strVersion + System.Environment.NewLine;
            }
            //如果第4 Tag如果是5C（Tag List）
            if (byData[18] == 0x5C)
            {
                strRTn += System.Environment.NewLine;
                strRTn += "Tag:" + byData[18].ToString("X2") + "(Tag list)" + System.Environment.NewLine;
                strRTn += "Tag Length:" + byData[19].ToString() + System.Environment.NewLine;
                strRTn += "Tag Data:" + System.Environment.NewLine;
                // The count comes from byData[19]. With a value of 3, the entries at indices 20,
                // 21 and 22 are listed, each with its name from DGFileName.
                for(int i=0;i< byData[19];i++)
                {
                    strRTn += "\t" + byData[20 + i].ToString("X2") + ": " + DGFileName(byData[20+i])+ System.Environment.NewLine;
                }
            }
            return strRTn;
        }
        //===============================================================================
        // 取得DG檔名
        //===============================================================================
        private string DGFileName(byte byNumber)
        {
            // A byte that matches no case leaves the name empty, so its list line shows only the
            // hex value and a colon.
            string strRTn="";
            switch (byNumber)
            {
                case 0x61:
                    strRTn = "EF.DG1(MRZ)";
                    break;
                case 0x75:
                    strRTn = "EF.DG2(Face)";
                    break;
                case 0x63:
                    strRTn = "EF.DG3(Finger)";
                    break;
                case 0x76:
                    strRTn = "EF.DG4(Eyes)";
                    break;
                case 0x65:
                    strRTn = "EF.DG5(Displayed Portrait)";
                    break;
                case 0x66:
                    strRTn = "EF.DG6(Reserved for Future Use)";
                    break;
                case 0x67:
                    strRTn = "EF.DG7(Displayed Signature or Usual Mark)";
                    break;
                case 0x68:
                    strRTn = "EF.DG8(Data Feature)";
                    break;
                case 0x69:
                    strRTn = "EF.DG9(Structure Feature)";
                    break;
                case 0x6A:
                    strRTn = "EF.DG10(Substance Feature)";
                    break;
                case 0x6B:
                    strRTn = "EF.DG11(Additional Personal Detail)";
                    break;
                case 0x6C:
                    strRTn = "EF.DG12(Additional Document Detail)";
                    break;
                case 0x6D:
                    strRTn = "EF.DG13(Optional Detail)";
                    break;
                case 0x6E:
                    strRTn = "EF.DG14(Reserved for Future Use)";
                    break;
                case 0x6F:
                    strRTn = "EF.DG15(Active Authentication Public Key Info)";
                    break;
                case 0x70:
                    strRTn = "EF.DG16(Person(s) to Notify)";
                    break;
            }

            return strRTn;
        }
        //===================================================
        //               當用戶按下快速按紐
        //===================================================   
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The flag is raised only around ISO14443A_GetUID and is lowered again before
            // AddCommand runs.
            m_objSDK.bStopOutput = true;
            m_objSDK.ISO14443A_GetUID();
            m_objSDK.bStopOutput = false;
            // The stored entry takes m_objSDK.Package as it stands after that call, under a fixed
            // menu path.
            m_frmConfigCommand.AddCommand("ISO14443A → Standard → Get UID", m_objSDK.Package);
        }
    }
}
