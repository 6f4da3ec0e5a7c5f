/*
 * Embedded form that asks the reader for the card's ATR through the shared SDK object and prints
 * the reply in a RichTextBox that the host supplies. The host must set m_objSDK and m_txtResponse
 * before the button is used. A click subscribes a one-shot reply handler and then sends the
 * command. The handler drops frames whose length does not match, then writes the time and either
 * the error code or the ATR hex. m_strResponse keeps the last text so that Shown can put it back.
 */
using System;
using System.Windows.Forms;

namespace TelvaRia
{
    public partial class frmISO7816_GetATR : Form
    {
        public ObvaRa.cls_MP_SDK m_objSDK;
        public RichTextBox m_txtResponse;

        private string m_strResponse = "";
        
        public string strResponse
        {
            get { return m_strResponse; }
        }

        /// <summary>
        /// TopLevel false lets the host place this form inside one of its own controls.
        /// </summary>
        public frmISO7816_GetATR()
        {
            InitializeComponent();
            TopLevel = false;
        }

        #region Event

        /// <summary>
        /// The handler removes itself first, so each click gets exactly one reply.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);

            byte[] byRx;

            byRx = m_objSDK.RxData;
                        
            if (byRx == null) return;
                
            int iLen;

            iLen = m_objSDK.RxData.Length;

            // The byte at index 2 equals the frame length minus four, and a frame of any other
            // size is dropped without output; byRx[2]=10 needs a 14-byte frame.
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

                string strATR = "";

                // The payload starts at index 6 and runs for byRx[2]-3 bytes: with byRx[2]=10,
                // bytes 6..12 print as 14 hex digits and byte 13 is left out.
                for (int i = 0; i < byRx[2] - 3; i++)
                    strATR += byRx[i + 6].ToString("X2");

                m_strResponse = m_strResponse + "ATR:" + strATR + Environment.NewLine;

            }

            m_txtResponse.Text = m_strResponse;

        }

        
        private void btnSendCommmand_Click(object sender, EventArgs e)
        {

            if (m_objSDK == null) return;

            // Removing before adding keeps a single subscription even after repeated clicks.
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);

            m_strResponse = "";
            m_txtResponse.Text = "";

            m_objSDK.ISO7816_GetATR();

        }

        /// <summary>
        /// Puts the last reply back on show; m_txtResponse can still be null if the host has not
        /// set it.
        /// </summary>
        private void frmISO7816_GetATR_Shown(object sender, EventArgs e)
        {
            if (m_txtResponse == null) return;


            m_txtResponse.Text = m_strResponse;
        
        }

        private void frmISO7816_GetATR_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);

            }
            catch
            {

            }
        }
        
        #endregion

        #region toolStrip

        private void btnInformation_Click(object sender, EventArgs e)
        {
            const string c_strContent = "Follow the ISO7816 standard command to get card ATR.";

            frmInformation _frmInformation = new frmInformation();

            _frmInformation.g_strCommandName = labCommand.Text;
            _frmInformation.g_strContent = c_strContent;

            _frmInformation.ShowDialog();
            _frmInformation.Dispose();

        }

        #endregion
    }
}
