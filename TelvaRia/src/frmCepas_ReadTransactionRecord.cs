/*
 * Cepas transaction record panel: the chosen record number goes to the SDK, and ShowData decodes
 * the fixed-offset record in the successful reply into type, amount, time and user data.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmCepas_ReadTransactionRecord : frmCommandPanel
    {
        private NumericUpDown nmRecord;

        public frmCepas_ReadTransactionRecord()
            : base("ISO14443B → Cepas → Get Transaction Record", "Read 1 record of the Cepas purse's transaction log; record 0 is the latest. A record has its type, amount, date and time, and 8 bytes of user data.")
        {
            // The NumericUpDown keeps its default minimum of 0, so records 0 to 29 can be picked.
            nmRecord = AddRow("Record Number", new NumericUpDown { Size = new Size(80, 22), Maximum = 29, TextAlign = HorizontalAlignment.Right });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_Cepas_ReadTransactionRecord((uint)nmRecord.Value);
        }

        /// <summary>
        /// The record: type, amount (3 bytes, signed, cents), date and time (4 bytes, seconds from
        /// 1995-01-01 00:00) and user data (8 ASCII bytes).
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            // Same signed 24-bit decoding as Get Information: 00 01 F4 is 500 cents, shown as
            // "5.00"; a set bit 23 makes the amount negative.
            int iCents = (pRxBytes[7] << 16) | (pRxBytes[8] << 8) | pRxBytes[9];
            if (iCents >= 0x800000) iCents -= 0x1000000;
            // Four bytes big-endian as unsigned seconds: 00 00 0E 10 is 3600, so the date is
            // 1995-01-01 01:00:00.
            uint uiSeconds = ((uint)pRxBytes[10] << 24) | ((uint)pRxBytes[11] << 16) | ((uint)pRxBytes[12] << 8) | pRxBytes[13];
            m_strResponse += "Type:" + pRxBytes[6].ToString("X2") + Environment.NewLine;
            m_strResponse += "Amount:" + (iCents / 100m).ToString("0.00") + Environment.NewLine;
            m_strResponse += "Date:" + new DateTime(1995, 1, 1).AddSeconds(uiSeconds).ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
            // Bytes 14 to 21 as ASCII, the last bytes this method reads.
            m_strResponse += "User Data:" + Encoding.ASCII.GetString(pRxBytes, 14, 8) + Environment.NewLine;
        }
    }
}
