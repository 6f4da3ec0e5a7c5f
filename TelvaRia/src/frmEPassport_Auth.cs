/*
 * Runs ePassport authentication with a card reader through the SDK object. The send button asks
 * the card for a challenge over ISO14443A or B. The reply handler builds an MRZ key string from
 * the passport number and date fields and sends the first authenticate APDU. A second handler
 * passes the card's answer to EPassport_Authenticate2. The two handlers are chained through the
 * SDK's DataReceive event, and each detaches itself on its first call. Status text from each step
 * is kept in m_strResponse and written to the host's rich text box.
 */
using System;
using System.Windows.Forms;
using System.Text;
namespace TelvaRia
{
    public partial class frmEPassport_Auth : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the hosting code. The send button does nothing while it is null, and its
        /// DataReceive event drives the exchange below.
        /// </summary>
        public ObvaRa.cls_MP_SDK m_objSDK = null;
        public System.Windows.Forms.RichTextBox m_txtResponse = null;
        public frmConfigCommand m_frmConfigCommand = null;

		#region 112
        /// <summary>
        /// Text of the most recent step's result. It is rebuilt at each reply, exposed read-only
        /// through strResponse, and shown again when the form is shown.
        /// </summary>
        private string m_strResponse = "";
        #endregion

        #region 算法
        /// <summary>
        /// 算法
        /// </summary>
        /// <returns></returns>
        private string GetMRZ_Info()
        {
            int i = 0;

            // Upper-casing brings letters into the 65 to 90 range that the mapping below converts.
            // The padded result is written back, so the user sees the change.
            txtPassportNo.Text = txtPassportNo.Text.ToUpper();

            // Pads the number to nine characters with '<'. The mapping below turns '<' into 0.
            for (i = txtPassportNo.Text.Length; i < 9; i++)
                txtPassportNo.Text += "<";

            // Each year must be exactly four characters, because only its last two digits are
            // used. Otherwise an empty string is returned and no fields after this point are
            // padded.
            if (txtBirthYear.Text.Length != 4)
                return "";
            // A month or day of fewer than two digits, an empty one too, gets leading zeros so each
            // date part has two digits. The fixed six-byte loops below depend on that.
            while (txtBirthMonth.Text.Length < 2)
                txtBirthMonth.Text = "0" + txtBirthMonth.Text;
            while (txtBirthDay.Text.Length < 2)
                txtBirthDay.Text = "0" + txtBirthDay.Text;

            if (txtExpiryYear.Text.Length != 4)
                return "";
            while (txtExpiryMonth.Text.Length < 2)
                txtExpiryMonth.Text = "0" + txtExpiryMonth.Text;
            while (txtExpiryDay.Text.Length < 2)
                txtExpiryDay.Text = "0" + txtExpiryDay.Text;

            // Only the first nine bytes are read below.
            byte[] bArray = Encoding.ASCII.GetBytes(txtPassportNo.Text);

            // Maps '0' to '9' to 0 to 9, and 'A' to 'Z' to 10 to 35 ('A' is 65 − 55 = 10). Any
            // other byte, '<' included, becomes 0.
            for (i = 0; i < 9; i++)
            {
                if (bArray[i] >= 48 && bArray[i] <= 57)
                {
                    bArray[i] -= 48;
                }
                else if (bArray[i] >= 65 && bArray[i] <= 90)
                {
                    bArray[i] -= 55;
                }
                else bArray[i] = 0;
            }

            // Weights 7, 3, 1 repeat along the field, and the sum modulo 10 is the check digit.
            // For "123456789" the sum is 7+6+3+28+15+6+49+24+9 = 147, so the digit is 7.
            int iCheckSum1 = 0;
            iCheckSum1 += bArray[0] * 7;
            iCheckSum1 += bArray[1] * 3;
            iCheckSum1 += bArray[2];
            iCheckSum1 += bArray[3] * 7;
            iCheckSum1 += bArray[4] * 3;
            iCheckSum1 += bArray[5];
            iCheckSum1 += bArray[6] * 7;
            iCheckSum1 += bArray[7] * 3;
            iCheckSum1 += bArray[8];
            iCheckSum1 %= 10;

            // Builds YYMMDD from the padded parts. For 1980, "01", "15" this gives "800115":
            // 56+0+0+7+3+5 = 71, so the check digit is 1.
            bArray = Encoding.ASCII.GetBytes(txtBirthYear.Text.Substring(2, 2) + txtBirthMonth.Text + txtBirthDay.Text);

            for (i = 0; i < 6; i++)
            {
                if (bArray[i] >= 48 && bArray[i] <= 57)
                {
                    bArray[i] -= 48;
                }
                else if (bArray[i] >= 65 && bArray[i] <= 90)
                {
                    bArray[i] -= 55;
                }
                else bArray[i] = 0;
            }

            int iCheckSum2 = 0;
            iCheckSum2 += bArray[0] * 7;
            iCheckSum2 += bArray[1] * 3;
            iCheckSum2 += bArray[2];
            iCheckSum2 += bArray[3] * 7;
            iCheckSum2 += bArray[4] * 3;
            iCheckSum2 += bArray[5];
            iCheckSum2 %= 10;

            // Same scheme for expiry. For 2030, "05", "05" this gives "300505": 21+0+0+35+0+5 =
            // 61, so the check digit is 1.
            bArray = Encoding.ASCII.GetBytes(txtExpiryYear.Text.Substring(2, 2) + txtExpiryMonth.Text + txtExpiryDay.Text);

            for (i = 0; i < 6; i++)
            {
                if (bArray[i] >= 48 && bArray[i] <= 57)
                {
                    bArray[i] -= 48;
                }
                else if (bArray[i] >= 65 && bArray[i] <= 90)
                {
                    bArray[i] -= 55;
                }
                else bArray[i] = 0;
            }

            int iCheckSum3 = 0;
            iCheckSum3 += bArray[0] * 7;
            iCheckSum3 += bArray[1] * 3;
            iCheckSum3 += bArray[2];
            iCheckSum3 += bArray[3] * 7;
            iCheckSum3 += bArray[4] * 3;
            iCheckSum3 += bArray[5];
            iCheckSum3 %= 10;

            string strReturn = "";
            // Number, digit, birth date, digit, expiry date, digit. The first sample yields
            // "123456789780011513005051", 24 characters.
            strReturn += txtPassportNo.Text + iCheckSum1.ToString() + txtBirthYear.Text.Substring(2, 2) + txtBirthMonth.Text + txtBirthDay.Text + iCheckSum2.ToString() + txtExpiryYear.Text.Substring(2, 2) + txtExpiryMonth.Text + txtExpiryDay.Text + iCheckSum3.ToString();

            return strReturn;
        }


        public string strResponse
        {
            get
            {
                return m_strResponse;
            }
        }

        /// <summary>
        /// Handles the card's reply to the first authenticate APDU. It detaches first, so it runs
        /// for one reply only.
        /// </summary>
        private void m_vAuth(object sender, System.EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(m_vAuth);

            if (m_objSDK.RxData == null)
                return;

            // Byte 2 holds the frame length minus four. For example, RxData[2] = 11 means 15 bytes
            // in all. A null or mismatched frame is dropped silently, and since the handler is
            // already detached, the exchange stops there.
            if (m_objSDK.RxData[2] + 4 != m_objSDK.RxData.Length)
                return;

            #region 1
            m_strResponse = "";
            m_strResponse += "Response Time" + ":" + System.DateTime.Now.ToString("HH:mm:ss.fff") + System.Environment.NewLine;

            // Byte 5 is the reader status, and only 0x01 counts as success. Any other code is
            // shown in hex, followed by its name from the SDK.
            if (m_objSDK.RxData[5] != 0x01)
            {
                m_strResponse += "Response Error" + ":" + m_objSDK.RxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(m_objSDK.RxData[5]);

                #region 1
                m_txtResponse.Text = m_strResponse;
                #endregion 1

                return;
            }

            if (m_objSDK.RxData[5] == 0x01)
            {
                // The two bytes before the final byte must be 90 00. Otherwise only "Response
                // Fail" is shown and nothing more is sent.
                if (m_objSDK.RxData[m_objSDK.RxData.Length - 3] != 0x90 || m_objSDK.RxData[m_objSDK.RxData.Length - 2] != 0x00)
                {
                    m_strResponse += "Response Fail" + System.Environment.NewLine;

                    #region 1
                    m_txtResponse.Text = m_strResponse;
                    #endregion 1

                    return;
                }

                m_strResponse += "Response OK" + System.Environment.NewLine;

                // Copies RxData[2] − 3 bytes starting at index 6. In a 15-byte frame that is
                // indices 6 to 13, which include the two bytes checked above.
                byte[] bChallenge = new byte[m_objSDK.RxData[2] - 3];

                for (int iIndex = 0; iIndex < m_objSDK.RxData[2] - 3; iIndex++)
                {
                    bChallenge[iIndex] = m_objSDK.RxData[iIndex + 6];
                }
                m_objSDK.EPassport_Authenticate2(bChallenge);
            }
            #region 1
            m_txtResponse.Text = m_strResponse;
            #endregion 1

            #endregion 1
        }


        /// <summary>
        /// Handles the challenge reply started by the send button. It uses the same length and
        /// status checks as m_vAuth, then continues the exchange.
        /// </summary>
        private void m_objSDK_DataReceive(object sender, System.EventArgs e)
        {
            m_objSDK.DataReceive -= new System.EventHandler(m_objSDK_DataReceive);

            if (m_objSDK.RxData == null)
                return;

            if (m_objSDK.RxData[2] + 4 != m_objSDK.RxData.Length)
                return;

            #region 1
            m_strResponse = "";
            m_strResponse += "Response Time" + ":" + System.DateTime.Now.ToString("HH:mm:ss.fff") + System.Environment.NewLine;

            if (m_objSDK.RxData[5] != 0x01)
            {
                m_strResponse += "Response Error" + ":" + m_objSDK.RxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(m_objSDK.RxData[5]);

                #region 1
                m_txtResponse.Text = m_strResponse;
                #endregion 1

                return; 
            }
            #endregion 1

            if (m_objSDK.RxData[5] == 0x01)
            {
                string strChallenge = "";

                // Each challenge byte becomes two upper-case hex digits, so 8 bytes give a
                // 16-character string.
                for (int iIndex = 0; iIndex < m_objSDK.RxData[2] - 3; iIndex++)
                    strChallenge += m_objSDK.RxData[iIndex + 6].ToString("X2");

                // Removing before adding keeps m_vAuth attached once. It is attached before the
                // APDU goes out, so the card's answer reaches it.
                m_objSDK.DataReceive -= new System.EventHandler(m_vAuth);
                m_objSDK.DataReceive += new System.EventHandler(m_vAuth);

                // The transport is chosen again from the radio buttons, so changing the selection
                // mid-exchange changes which APDU call is used.
                if (rbISO14443A.Checked)
                    m_objSDK.ISO14443A_APDU(m_objSDK.EPassport_Authenticate1(strChallenge, GetMRZ_Info()));
                else
                    m_objSDK.ISO14443B_APDU(m_objSDK.EPassport_Authenticate1(strChallenge, GetMRZ_Info()));
            }
        }
        #endregion 算法

        public frmEPassport_Auth()
        {
            InitializeComponent();

            // A form with TopLevel set to false can be placed inside another control, as a child
            // of the host.
            TopLevel = false;

            // Selecting index 0 raises SelectedIndexChanged, which loads the first sample's values
            // into the fields.
            cboSample.SelectedIndex = 0;
        }

        /// <summary>
        /// Starts the exchange. Re-attaching after removal keeps a single challenge handler, even
        /// after repeated clicks.
        /// </summary>
        private void btnSendCommmand_Click(object sender, System.EventArgs e)
        {
            if (m_objSDK == null)
                return;

            m_objSDK.DataReceive -= new System.EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new System.EventHandler(m_objSDK_DataReceive);

            m_strResponse = "";
            m_txtResponse.Text = "";

            if (rbISO14443A.Checked)
            {
                // PassportType is set before the challenge is requested: 0 for type A and 1 for
                // type B.
                m_objSDK.PassportType = 0;
                m_objSDK.EPassport_ChallengeTypeA();
            }
            else
            {
                m_objSDK.PassportType = 1;
                m_objSDK.EPassport_ChallengeTypeB();
            }
        }

        /// <summary>
        /// Redisplays the last stored result when the form appears. It does nothing until the host
        /// has set m_txtResponse.
        /// </summary>
        private void frmEPassport_Auth_Shown(object sender, System.EventArgs e)
        {
            if (m_txtResponse == null)
                return;

            m_txtResponse.Text = m_strResponse;
        }

        /// <summary>
        /// Detaches only the challenge handler, because m_vAuth removes itself when it fires. The
        /// empty catch absorbs the NullReferenceException raised when m_objSDK is still null.
        /// </summary>
        private void frmEPassport_Auth_ParentChanged(object sender, System.EventArgs e)
        {
            try
            {
                m_objSDK.DataReceive -= new System.EventHandler(m_objSDK_DataReceive);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows labCommand's text and a fixed description in a modal dialog, then disposes it
        /// after it closes.
        /// </summary>
        private void btnInformation_Click(object sender, System.EventArgs e)
        {
            frmInformation objfrmInformation = new frmInformation();

            objfrmInformation.g_strCommandName = labCommand.Text;
            string strContent = "Follow the ISO14443A standard command to get card UID.";
            objfrmInformation.g_strContent = strContent;

            objfrmInformation.ShowDialog();
            objfrmInformation.Dispose();
        }

        /// <summary>
        /// Calls ISO14443A_GetUID while bStopOutput is true, then reads m_objSDK.Package
        /// afterwards. It passes that package to m_frmConfigCommand under a fixed display name.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            m_objSDK.bStopOutput = true;
            m_objSDK.ISO14443A_GetUID();
            m_objSDK.bStopOutput = false;
            m_frmConfigCommand.AddCommand("ISO14443A → Standard → Get UID", m_objSDK.Package);
        }

        /// <summary>
        /// Has no body, so typed text is only normalised when GetMRZ_Info runs.
        /// </summary>
        private void txtPassportNo_TextChanged(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Has no body.
        /// </summary>
        private void cboSample_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Indices 0 to 3 match the four designer items. Single-digit months and days are left as
        /// they are here, and GetMRZ_Info pads them later.
        /// </summary>
        private void cboSample_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboSample.SelectedIndex == 0)
            {
                txtPassportNo.Text = "123456789";
                txtBirthYear.Text = "1980";
                txtBirthMonth.Text = "1";
                txtBirthDay.Text = "15";
                txtExpiryYear.Text = "2030";
                txtExpiryMonth.Text = "5";
                txtExpiryDay.Text = "5";
            }
            if (cboSample.SelectedIndex == 1)
            {
                txtPassportNo.Text = "234567890";
                txtBirthYear.Text = "1981";
                txtBirthMonth.Text = "2";
                txtBirthDay.Text = "3";
                txtExpiryYear.Text = "2031";
                txtExpiryMonth.Text = "2";
                txtExpiryDay.Text = "3";
            }

            if (cboSample.SelectedIndex == 2)
            {
                txtPassportNo.Text = "345678901";
                txtBirthYear.Text = "2005";
                txtBirthMonth.Text = "9";
                txtBirthDay.Text = "20";
                txtExpiryYear.Text = "2015";
                txtExpiryMonth.Text = "10";
                txtExpiryDay.Text = "10";
            }

            if (cboSample.SelectedIndex == 3)
            {
                txtPassportNo.Text = "456789012";
                txtBirthYear.Text = "2006";
                txtBirthMonth.Text = "6";
                txtBirthDay.Text = "4";
                txtExpiryYear.Text = "2016";
                txtExpiryMonth.Text = "7";
                txtExpiryDay.Text = "18";
            }
        }
    }
}
