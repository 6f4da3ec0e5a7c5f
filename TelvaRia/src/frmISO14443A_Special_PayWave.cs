using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// As the ISO14443B and ISO7816 Pay Wave/Pass panels, over ISO14443A: Get UID, RATS, the
    /// SELECT of the payment directory (PPSE), of the application it names, and READ RECORD 1.
    /// </summary>
    public class frmISO14443A_Special_PayWave : frmCommandPanel
    {
        private string m_strPayWaveCardType;

        public frmISO14443A_Special_PayWave()
            : base("ISO14443A → Special → Pay Wave/Pass", "Get the Pay Wave/Pass card information.")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_GetUID();
        }

        /// <summary>
        /// Get UID answered: the chain goes on step by step under LockMessage; the response stays
        /// empty until the last step.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            m_strResponse = "";
            m_objSDK.LockMessage = true;
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_RATS);
            m_objSDK.ISO14443A_RATS();
        }

        private void After_ISO14443A_PayWave_RATS(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_RATS);
            if (!Special_Result()) return;
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_SelectFile1);
            m_objSDK.ISO14443A_APDU(HexToBytes("00a404000e325041592e5359532e444446303100"));
        }

        private void After_ISO14443A_PayWave_SelectFile1(object sender, EventArgs e)
        {
            byte[] byCMD_Select = HexToBytes("00a4040007a000000004101000");
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile1);
            if (!Special_Result()) return;
            // The application's AID is taken from RxData[33..39] of the PPSE reply.
            for (int i = 0; i < 7; i++) byCMD_Select[5 + i] = m_objSDK.RxData[33 + i];
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_SelectFile2);
            m_objSDK.ISO14443A_APDU(byCMD_Select);
        }

        private void After_ISO14443A_PayWave_SelectFile2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_SelectFile2);
            if (!Special_Result()) return;
            // The application label: its length at RxData[20], its text from byte 21.
            m_strPayWaveCardType = Encoding.ASCII.GetString(m_objSDK.RxData, 21, m_objSDK.RxData[20]);
            m_objSDK.DataReceive += new EventHandler(After_ISO14443A_PayWave_ReadData);
            m_objSDK.ISO14443A_APDU(HexToBytes("00b2010c00"));
        }

        private void After_ISO14443A_PayWave_ReadData(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ISO14443A_PayWave_ReadData);
            if (!Special_Result()) return;
            m_objSDK.LockMessage = false;

            byte[] byResponse = m_objSDK.RxData;
            byte[] byData = new byte[byResponse[2] - 3];
            Array.Copy(byResponse, 6, byData, 0, byData.Length);
            m_strResponse = "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            m_strResponse += "Response OK" + Environment.NewLine;
            m_strResponse += "Card Type:" + m_strPayWaveCardType + Environment.NewLine;
            if (m_strPayWaveCardType == "MasterCard")
                m_strResponse += m_strMaster_Info(byData);
            if (m_strPayWaveCardType == "VISA CREDIT")
                m_strResponse += m_strVISA_Info(byData);
            m_strResponse += Environment.NewLine + "-----------------------------" + Environment.NewLine + Environment.NewLine;
            m_strResponse += "Raw Data:" + Environment.NewLine + ByteArrayToHexString(byData);
            m_txtResponse.Text = m_strResponse;
        }

        private static string ByteArrayToHexString(byte[] byData)
        {
            return BitConverter.ToString(byData).Replace("-", "");
        }

        private string m_strVISA_Info(byte[] byData)
        {
            string strHex = ByteArrayToHexString(byData);
            string strInfo = "";
            // A tag starts on a byte: a match across two bytes is passed over, and without the tag
            // no field is shown.
            int i = strHex.IndexOf("57");
            while (i % 2 == 1) i = strHex.IndexOf("57", i + 1);
            if (i < 0) return strInfo;
            strInfo += "Card ID:" + strHex.Substring(i + 4, 16) + Environment.NewLine;
            strInfo += "Expiry Date:" + strHex.Substring(i + 4 + 19, 2) + "/" + strHex.Substring(i + 4 + 17, 2) + "(MM/YY)" + Environment.NewLine;
            i = strHex.IndexOf("5F20");
            while (i % 2 == 1) i = strHex.IndexOf("5F20", i + 1);
            if (i < 0) return strInfo;
            int iLength = Convert.ToInt32(strHex.Substring(i + 4, 2), 16);
            strInfo += "Name:" + Encoding.ASCII.GetString(HexToBytes(strHex.Substring(i + 6, iLength * 2))) + Environment.NewLine;
            return strInfo;
        }

        private string m_strMaster_Info(byte[] byData)
        {
            string strHex = ByteArrayToHexString(byData);
            string strInfo = "";
            int i = strHex.IndexOf("9F63");
            strInfo += "Card ID:" + Encoding.ASCII.GetString(HexToBytes(strHex.Substring(i + 24, 32))) + Environment.NewLine;
            int j = strHex.IndexOf("9F6B");
            strInfo += "Expiry Date:" + strHex.Substring(j + 25, 2) + "/" + strHex.Substring(j + 23, 2) + "(MM/YY)" + Environment.NewLine;
            // The name: 26 ASCII bytes at a fixed distance, '/' shown as a space; without a letter
            // A-Z it shows as Empty.
            byte[] byName = HexToBytes(strHex.Substring(i + 24 + 34, 52));
            string strName = Encoding.ASCII.GetString(byName).Replace('/', ' ') + " ";
            bool bLetter = false;
            foreach (byte b in byName) if (b >= 0x41 && b <= 0x5A) bLetter = true;
            strInfo += "Name:" + (bLetter ? strName : "Empty") + Environment.NewLine;
            return strInfo;
        }
    }
}
