/*
 * Activates an SRTAG in chained steps. SendCommand sends Get UID; ShowData stores the UID and
 * sends RATS; After_SRTAG_RATS sends the SELECT of the NDEF application; and After_SRTAG_Select
 * writes the final response. Each handler detaches itself from DataReceive before going on,
 * m_strUID carries the UID to the last step, and LockMessage is set before RATS and cleared only
 * once the SELECT reply passes Special_Result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRTAG_ActiveCard : frmCommandPanel
    {
        private string m_strUID = "";

        public frmSRTAG_ActiveCard()
            : base("ISO14443A → SRTAG → Active Card", "Activate the SRTAG: Get UID, RATS and the selection of its NDEF application (D2760000850101).")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_GetUID();
        }

        /// <summary>
        /// Get UID answered: as Thailand 7-11, the chain goes on step by step, RATS and then the
        /// SELECT, under LockMessage; the response stays empty until the last step.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            m_strUID = "";
            // pRxBytes[2] minus 3 gives the UID byte count, read from index 6: a value of 7 takes
            // bytes 6 to 9 as four hex pairs.
            for (int i = 0; i < pRxBytes[2] - 3; i++) m_strUID += pRxBytes[6 + i].ToString("X2");
            m_strResponse = "";
            m_objSDK.LockMessage = true;
            // The handler is attached before the call, so it is in place for the RATS reply.
            m_objSDK.DataReceive += new EventHandler(After_SRTAG_RATS);
            m_objSDK.ISO14443A_RATS();
        }

        private void After_SRTAG_RATS(object sender, EventArgs e)
        {
            // Removing a new delegate for the same method and instance detaches the one added
            // earlier, because delegates compare by target and method.
            m_objSDK.DataReceive -= new EventHandler(After_SRTAG_RATS);
            if (!Special_Result())
                return;
            m_objSDK.DataReceive += new EventHandler(After_SRTAG_Select);
            // ISO 7816-4 SELECT by name: CLA 00, INS A4, P1 04, P2 00, Lc 7, the 7-byte AID, and
            // Le 00.
            m_objSDK.ISO14443A_APDU(new byte[] { 0x00, 0xA4, 0x04, 0x00, 0x07, 0xD2, 0x76, 0x00, 0x00, 0x85, 0x01, 0x01, 0x00 });
        }

        private void After_SRTAG_Select(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(After_SRTAG_Select);
            if (!Special_Result())
                return;
            m_objSDK.LockMessage = false;
            m_strResponse = "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine + "Response OK" + Environment.NewLine;
            // IsOK judges the SELECT reply and may extend m_strResponse through ref; the UID line
            // is added only when it returns true.
            if (CardStatusWord.IsOK(m_objSDK.RxData, ref m_strResponse, "Response Fail", "Error Code:"))
                m_strResponse += "UID:" + m_strUID + Environment.NewLine;
            m_txtResponse.Text = m_strResponse;
        }
    }
}
