using System;
using System.Text;

namespace TelvaRia
{
    public class frmISO7816_Special_Debit : frmCommandPanel
    {
        // SELECT of the financial (debit) application, then READ RECORD 1 of SFI 1.
        private static readonly byte[] SELECT = { 0x00, 0xA4, 0x04, 0x00, 0x08, 0xA0, 0x00, 0x00, 0x01, 0x72, 0x95, 0x00, 0x01, 0x00 };
        private static readonly byte[] READ = { 0x00, 0xB2, 0x01, 0x0C, 0x00 };

        private bool m_bSelected = false;

        public frmISO7816_Special_Debit()
            : base("ISO7816 → Special → Debit Card(Taiwan)", "Get the Taiwan debit card information: the issuing bank's code and the account number.")
        {
        }

        protected override void SendCommand()
        {
            m_bSelected = false;
            m_objSDK.ISO7816_APDU(SELECT);
        }

        /// <summary>
        /// The SELECT's reply: unless its SW says otherwise the record is read next, and the pane
        /// stays empty meanwhile. The record is 19 ASCII digits: bank code (3) and account number
        /// (16), then the SW.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            if (!m_bSelected && pRxBytes[pRxBytes.Length - 3] == 0x90 && pRxBytes[pRxBytes.Length - 2] == 0x00)
            {
                m_bSelected = true;
                m_strResponse = "";
                ReceiveNext();
                m_objSDK.ISO7816_APDU(READ);
            }
            else if (!m_bSelected || pRxBytes.Length != 7 + 19 + 2)
                m_strResponse += "SW:" + pRxBytes[pRxBytes.Length - 3].ToString("X2") + pRxBytes[pRxBytes.Length - 2].ToString("X2") + Environment.NewLine;
            else
            {
                m_strResponse += "Bank Code:" + Encoding.ASCII.GetString(pRxBytes, 6, 3) + Environment.NewLine;
                m_strResponse += "Account Number:" + Encoding.ASCII.GetString(pRxBytes, 9, 16) + Environment.NewLine;
            }
        }
    }
}
