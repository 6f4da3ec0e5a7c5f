// Part of the reader stand-in (see Program.cs): the payment card application that the Pay
// Wave/Pass panels read over ISO14443A, ISO14443B and ISO7816: the PPSE directory names it, its
// selection gives its label, and record 1 of SFI 1 holds the card number, expiry date and name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ReaderStandIn
{
    class PaymentApplet : Applet
    {
        private static readonly byte[] PPSE = Encoding.ASCII.GetBytes("2PAY.SYS.DDF01");
        private byte[] m_byAID = { 0xA0, 0x00, 0x00, 0x00, 0x03, 0x10, 0x10 };
        private string m_strLabel = "VISA CREDIT";
        private string m_strPAN = "4761739001010119";
        private string m_strExpiry = "2812";
        private string m_strName = "CARDHOLDER/TEST";
        private bool m_bApplication = false;

        public override byte[] Select(byte[] byAID)
        {
            if (byAID.SequenceEqual(PPSE))
            {
                m_bApplication = false;
                byte[] byEntry = Tlv(0x61, Tlv(0x4F, m_byAID));
                return Tlv(0x6F, Tlv(0x84, PPSE).Concat(Tlv(0xA5, Tlv(0xBF0C, byEntry))).ToArray()).Concat(Reader.SW_OK).ToArray();
            }
            if (!byAID.SequenceEqual(m_byAID)) return null;
            m_bApplication = true;
            byte[] byLabel = Tlv(0x50, Encoding.ASCII.GetBytes(m_strLabel));
            return Tlv(0x6F, Tlv(0x84, m_byAID).Concat(Tlv(0xA5, byLabel)).ToArray()).Concat(Reader.SW_OK).ToArray();
        }

        public override byte[] Process(byte[] byAPDU)
        {
            // READ RECORD: only record 1 of SFI 1 (P2 = 1 << 3 | 4) exists.
            if (byAPDU.Length < 4 || byAPDU[1] != 0xB2) return Reader.SW_INS_NOT_SUPPORTED;
            if (!m_bApplication) return new byte[] { 0x69, 0x85 };
            if (byAPDU[2] != 0x01 || byAPDU[3] != 0x0C) return new byte[] { 0x6A, 0x83 };
            byte[] byTrack2 = Hex(m_strPAN + "D" + m_strExpiry + "20110000000000F");
            // The card transaction qualifiers (9F6C) come first; their bytes 25 70 hold "57"
            // across a byte boundary.
            byte[] byRecord = Tlv(0x9F6C, Hex("2570")).Concat(Tlv(0x57, byTrack2)).Concat(Tlv(0x5F20, Encoding.ASCII.GetBytes(m_strName))).ToArray();
            return Tlv(0x70, byRecord).Concat(Reader.SW_OK).ToArray();
        }

        private static byte[] Tlv(int iTag, byte[] byValue)
        {
            List<byte> lstTlv = new List<byte>();
            if (iTag > 0xFF) lstTlv.Add((byte)(iTag >> 8));
            lstTlv.Add((byte)iTag);
            lstTlv.Add((byte)byValue.Length);
            lstTlv.AddRange(byValue);
            return lstTlv.ToArray();
        }

        private static byte[] Hex(string strHex)
        {
            return Enumerable.Range(0, strHex.Length / 2).Select(i => Convert.ToByte(strHex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
