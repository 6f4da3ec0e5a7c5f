using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class frmISO14443B_GetUID : Form
    {
        #region Define

        public ObvaRa.cls_MP_SDK m_objSDK;

        public RichTextBox m_txtResponse;

        public frmConfigCommand m_frmConfigCommand;

        public string strResponse
        {
            get
            { return m_strResponse; }
        }

        #endregion

        #region Form event

        public frmISO14443B_GetUID()
        {
            InitializeComponent();

            // TopLevel is false so that the host can place this form inside another control as a
            // panel.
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
            if (m_objSDK == null)                   return;
            // Unsubscribe-then-subscribe keeps a single handler attached however many times Send
            // is pressed.
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive); 


            m_strResponse = "";
            m_txtResponse.Text = "";



            m_objSDK.ISO14443B_GetUID();
        }

        /// <summary>
        /// Update response data when form show.
        /// </summary>
        private void frmISO14443B_GetUID_Shown(object sender, EventArgs e)
        {
            if(m_txtResponse == null)               return;

            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Remove event handler when form deactive.
        /// </summary>
        private void frmISO14443B_GetUID_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            }
            catch
            {; }
        }

        #endregion

        #region UI Event

        /// <summary>
        /// Button on click to pop up instrument information.
        /// </summary>
        private void btnInformation_Click(object sender, EventArgs e)
        {
            frmInformation frmInfo = new frmInformation();

            frmInfo.g_strCommandName = labCommand.Text;
            string strInfo = "Follow the ISO14443B standard command to get card UID."; 
            frmInfo.g_strContent = strInfo;
            frmInfo.ShowDialog();
            frmInfo.Dispose();
        }

        /// <summary>
        /// Pop up a Config Command form.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // With bStopOutput set, the call builds the command frame into Package without sending
            // it out; the flag is reset straight after so later commands are sent again.
            m_objSDK.bStopOutput = true;
            m_objSDK.ISO14443B_GetUID();
            m_objSDK.bStopOutput = false;

            // The label text must match the one used when the saved command list is replayed; the
            // Package built just above is what gets stored.
            m_frmConfigCommand.AddCommand("ISO14443B → Standard → Get UID", m_objSDK.Package);
        }

        #endregion

        #region Communication event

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
            m_strResponse = m_strResponse + "Response Time:"+DateTime.Now.ToString("HH:mm:ss.fff")+Environment.NewLine;

            //-----------------------------------------------------
            // RxData[5] is response code.
            // 0x01 represents the command successful.
            //-----------------------------------------------------
            if (byResponse[5] != (byte)Card_Result.Success)
            {
                m_strResponse = m_strResponse+ "Response Error:" + byResponse[5].ToString("X2");
                // The error name follows the hex code without a separator or line break.
                m_strResponse += m_objSDK.GetReaderErrorName(byResponse[5]);

                m_txtResponse.Text = m_strResponse;

                return;
            }

            //---------------------
            // Read UID successful.
            //---------------------
            if (byResponse[5] == (byte)Card_Result.Success)
            {
                m_strResponse = m_strResponse + "Response OK" +Environment.NewLine;

                //------------
                // Calculate UID.
                //------------
                string strUID = "";
                // The UID is byResponse[2] - 3 bytes taken from byte 6, e.g. length byte 7 gives 4
                // bytes shown as 8 hex digits.
                for(int i=0;i<byResponse[2]-3;i++)
                    strUID += byResponse[i+6].ToString("X2") + "";

                m_strResponse = m_strResponse + "UID:" + strUID + Environment.NewLine;
            }

            m_txtResponse.Text = m_strResponse;
        }

        #endregion
    }
}
