/*
 * Panel that sends Get Version and turns the reply into readable lines. It shows vendor, type,
 * version and storage size for the hardware and then the software, followed by the UID, batch
 * number and production week and year.
 */
using System;

namespace TelvaRia
{
    public class frmDesfire_GetVersion : frmCommandPanel
    {
        public frmDesfire_GetVersion()
            : base("ISO14443A → Mifare Desfire EV1 → Get Version", "Get Version is the Mifare Desfire standard command: it reads the card's hardware and software versions, its UID, batch number and production date.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_GetVersion();
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // Bytes 6-12 hardware and 13-19 software: vendor, type, subtype, major, minor version,
            // storage size (2 to the power of its upper 7 bits), protocol. Then UID (7 bytes),
            // batch number (5), production week and year.
            string[] strPart = { "Hardware", "Software" };
            for (int i = 0; i < 2; i++)
            {
                // p is 6 for hardware and 13 for software, seven bytes per part.
                int p = 6 + i * 7;
                m_strResponse += strPart[i] + " Vendor ID:" + pRxBytes[p].ToString("X2") + Environment.NewLine;
                m_strResponse += strPart[i] + " Type:" + pRxBytes[p + 1].ToString("X2") + " Subtype:" + pRxBytes[p + 2].ToString("X2") + Environment.NewLine;
                // Major and minor versions print in decimal, so 1 and 0 show as 1.0.
                m_strResponse += strPart[i] + " Version:" + pRxBytes[p + 3].ToString() + "." + pRxBytes[p + 4].ToString() + Environment.NewLine;
                // Example: a storage byte of 0x18 shifts right to 12, and 1 << 12 gives 4096
                // bytes. The lowest bit plays no part.
                m_strResponse += strPart[i] + " Storage Size:" + (1 << (pRxBytes[p + 5] >> 1)).ToString() + " bytes" + Environment.NewLine;
            }
            m_strResponse += "UID:" + BitConverter.ToString(pRxBytes, 20, 7).Replace("-", "") + Environment.NewLine;
            m_strResponse += "Batch No.:" + BitConverter.ToString(pRxBytes, 27, 5).Replace("-", "") + Environment.NewLine;
            // Week and year print as two hex digits each, so the reply must reach byte 33.
            m_strResponse += "Production Week/Year:" + pRxBytes[32].ToString("X2") + "/" + pRxBytes[33].ToString("X2") + Environment.NewLine;
        }
    }
}
