using System;
using System.Text;

namespace TelvaRia
{
    public class frmISO7816_Special_HealthIC : frmCommandPanel
    {
        // SELECT of the health insurance application, then the read of the card's basic data.
        private static readonly byte[] SELECT = { 0x00, 0xA4, 0x04, 0x00, 0x10, 0xD1, 0x58, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x11, 0x00 };
        private static readonly byte[] READ = { 0x00, 0xCA, 0x11, 0x00, 0x02, 0x00, 0x00 };

        private bool m_bSelected = false;

        public frmISO7816_Special_HealthIC()
            : base("ISO7816 → Special → National Health IC Card", "Get the National Health IC Card information: card number, name, ID number, birthday, sex and issue date.")
        {
        }

        protected override void SendCommand()
        {
            m_bSelected = false;
            m_objSDK.ISO7816_APDU(SELECT);
        }

        /// <summary>
        /// The SELECT's reply: unless its SW says otherwise the basic data is read next, and the
        /// pane stays empty meanwhile. The basic data is 57 bytes: card number (12), name (20,
        /// Big5), ID number (10), birthday (7, yyyMMdd in the ROC calendar), sex (1) and issue date
        /// (7), then the SW.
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
            else if (!m_bSelected || pRxBytes.Length != 7 + 57 + 2)
                m_strResponse += "SW:" + pRxBytes[pRxBytes.Length - 3].ToString("X2") + pRxBytes[pRxBytes.Length - 2].ToString("X2") + Environment.NewLine;
            else
            {
                m_strResponse += "Card Number:" + Encoding.ASCII.GetString(pRxBytes, 6, 12) + Environment.NewLine;
                m_strResponse += "Name:" + Encoding.GetEncoding(950).GetString(pRxBytes, 18, 20).TrimEnd('\0', ' ') + Environment.NewLine;
                m_strResponse += "ID Number:" + Encoding.ASCII.GetString(pRxBytes, 38, 10) + Environment.NewLine;
                m_strResponse += "Birthday:" + Encoding.ASCII.GetString(pRxBytes, 48, 7) + "(yyyMMdd)" + Environment.NewLine;
                m_strResponse += "Sex:" + Encoding.ASCII.GetString(pRxBytes, 55, 1) + Environment.NewLine;
                m_strResponse += "Issue Date:" + Encoding.ASCII.GetString(pRxBytes, 56, 7) + "(yyyMMdd)" + Environment.NewLine;
            }
        }
    }
}
