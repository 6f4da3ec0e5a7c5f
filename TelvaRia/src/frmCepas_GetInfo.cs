/*
 * Cepas Get Information panel: Send Command asks the SDK for the purse information. When the reply
 * succeeds, the base class hands it to ShowData, which turns fixed byte offsets into labelled
 * lines of the response. Amount decodes the two money fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmCepas_GetInfo : frmCommandPanel
    {
        public frmCepas_GetInfo()
            : base("ISO14443B → Cepas → Get Information", "Read the Cepas purse: its status, balance, autoload amount, card numbers (CAN, CSN), expiry and creation dates and the number of transaction records.")
        {
            // The command takes no input, so the panel shows only this label under the toolbar.
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_Cepas_GetInfo();
        }

        /// <summary>
        /// The purse: version, status, balance (3 bytes, signed, cents), autoload amount (3 bytes),
        /// CAN (8), CSN (8), expiry and creation dates (2 bytes each, days from 1995-01-01) and the
        /// number of transaction records.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            DateTime dtBase = new DateTime(1995, 1, 1);
            // The data starts at byte 6, after the status byte the base class has checked, and the
            // offsets here reach byte 34.
            m_strResponse += "Version:" + pRxBytes[6].ToString("X2") + Environment.NewLine;
            m_strResponse += "Purse Status:" + pRxBytes[7].ToString("X2") + Environment.NewLine;
            m_strResponse += "Balance:" + Amount(pRxBytes, 8) + Environment.NewLine;
            m_strResponse += "Autoload Amount:" + Amount(pRxBytes, 11) + Environment.NewLine;
            m_strResponse += "CAN:" + BitConverter.ToString(pRxBytes, 14, 8).Replace("-", "") + Environment.NewLine;
            m_strResponse += "CSN:" + BitConverter.ToString(pRxBytes, 22, 8).Replace("-", "") + Environment.NewLine;
            // A big-endian day count: 00 10 is 16 days, giving 1995-01-17.
            m_strResponse += "Expiry Date:" + dtBase.AddDays((pRxBytes[30] << 8) | pRxBytes[31]).ToString("yyyy-MM-dd") + Environment.NewLine;
            m_strResponse += "Creation Date:" + dtBase.AddDays((pRxBytes[32] << 8) | pRxBytes[33]).ToString("yyyy-MM-dd") + Environment.NewLine;
            m_strResponse += "Transaction Records:" + pRxBytes[34].ToString() + Environment.NewLine;
        }

        private static string Amount(byte[] byData, int iIndex)
        {
            // Joins 3 bytes big-endian, then treats bit 23 as the sign: FF FF 9C gives 16777116,
            // at least 0x800000, so 16777116 − 16777216 = −100 cents, shown as "-1.00".
            int iCents = (byData[iIndex] << 16) | (byData[iIndex + 1] << 8) | byData[iIndex + 2];
            if (iCents >= 0x800000) iCents -= 0x1000000;
            return (iCents / 100m).ToString("0.00");
        }
    }
}
