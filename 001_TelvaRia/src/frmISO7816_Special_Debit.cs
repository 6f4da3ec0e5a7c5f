using System;
using System.Text;

namespace TelvaRia
{
    public class frmISO7816_Special_Debit : frmCommandPanel
    {
        // SELECT of the financial (debit) application, then READ RECORD 1 of SFI 1.
        private static readonly byte[] SELECT = { 0x00, 0xA4, 0x04, 0x00, 0x08, 0xA0, 0x00, 0x00, 0x01, 0x72, 0x95, 0x00, 0x01, 0x00 };
        private static readonly byte[] READ = { 0x00, 0xB2, 0x01, 0x0C, 0x00 };

        public frmISO7816_Special_Debit()
            : base("ISO7816 → Special → Debit Card(Taiwan)", "Get the Taiwan debit card information: the issuing bank's code and the account number.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO7816_APDU(SELECT);
        }

        /// <summary>
        /// The SELECT's reply: unless its SW says otherwise the record is read next, and
        /// After_ReadRecord shows it; the pane stays empty meanwhile.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            if (pRxBytes[pRxBytes.Length - 3] != 0x90 || pRxBytes[pRxBytes.Length - 2] != 0x00)
            {
                m_strResponse += "SW:" + pRxBytes[pRxBytes.Length - 3].ToString("X2") + pRxBytes[pRxBytes.Length - 2].ToString("X2") + Environment.NewLine;
                return;
            }
            m_strResponse = "";
            m_objSDK.DataReceive -= new EventHandler(After_ReadRecord);
            m_objSDK.DataReceive += new EventHandler(After_ReadRecord);
            m_objSDK.ISO7816_APDU(READ);
        }

        /// <summary>
        /// The record is 19 ASCII digits: bank code (3) and account number (16), then the SW.
        /// </summary>
        private void After_ReadRecord(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_ReadRecord);
            byte[] pRxBytes = m_objSDK.RxData;
            if (pRxBytes[2] + 4 != pRxBytes.Length)
                return;

            m_strResponse = "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            if (pRxBytes[5] != 0x01)
                m_strResponse += "Response Error:" + pRxBytes[5].ToString("X2") + m_objSDK.GetReaderErrorName(pRxBytes[5]);
            else if (pRxBytes.Length != 7 + 19 + 2)
                m_strResponse += "SW:" + pRxBytes[pRxBytes.Length - 3].ToString("X2") + pRxBytes[pRxBytes.Length - 2].ToString("X2") + Environment.NewLine;
            else
            {
                m_strResponse += "Response OK" + Environment.NewLine;
                m_strResponse += "Bank Code:" + Encoding.ASCII.GetString(pRxBytes, 6, 3) + Environment.NewLine;
                m_strResponse += "Account Number:" + Encoding.ASCII.GetString(pRxBytes, 9, 16) + Environment.NewLine;
            }
            m_txtResponse.Text = m_strResponse;
        }
    }
}
