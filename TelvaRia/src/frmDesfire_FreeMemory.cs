/*
 * Panel that sends Free Memory and shows the free byte count from the reply.
 */
using System;

namespace TelvaRia
{
    public class frmDesfire_FreeMemory : frmCommandPanel
    {
        public frmDesfire_FreeMemory()
            : base("ISO14443A → Mifare Desfire EV1 → Free Memory", "Free Memory is the Mifare Desfire standard command: it reads how many bytes of the card's memory are free.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_FreeMemory();
        }

        /// <summary>
        /// Bytes 6-8 hold the count. For example, 00 20 00 gives 0x20 &lt;&lt; 8 = 8192, which is
        /// appended as Free Memory:8192 bytes.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            // Three bytes, least significant first.
            int iFree = pRxBytes[6] | (pRxBytes[7] << 8) | (pRxBytes[8] << 16);
            m_strResponse += "Free Memory:" + iFree.ToString() + " bytes" + Environment.NewLine;
        }
    }
}
