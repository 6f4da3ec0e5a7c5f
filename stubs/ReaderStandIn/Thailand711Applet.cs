// Part of the reader stand-in (see Program.cs): the Thailand 7-11 card's purse application: its
// purse record holds the balance, the count of transactions and the card number.
using System;
using System.Linq;

namespace ReaderStandIn
{
    class Thailand711Applet : Applet
    {
        private static readonly byte[] AID = { 0xA0, 0x00, 0x00, 0x02, 0x86, 0x54, 0x53, 0x10 };
        private int m_iBalance = 35075;
        private int m_iTransactions = 12;
        private byte[] m_byCardID = { 0x71, 0x10, 0x00, 0x25, 0x46, 0x83, 0x09, 0x12 };

        public override byte[] Select(byte[] byAID)
        {
            return byAID.SequenceEqual(AID) ? Reader.SW_OK : null;
        }

        /// <summary>
        /// 80 56 32 Le: the first Le bytes of the purse record: balance (4 bytes), transactions
        /// (2 bytes), 10 bytes kept free, the card number (8 bytes).
        /// </summary>
        public override byte[] Process(byte[] byAPDU)
        {
            if (byAPDU.Length < 4 || byAPDU[0] != 0x80 || byAPDU[1] != 0x56) return Reader.SW_INS_NOT_SUPPORTED;
            byte[] byRecord = new byte[24];
            byRecord[0] = (byte)(m_iBalance >> 24);
            byRecord[1] = (byte)(m_iBalance >> 16);
            byRecord[2] = (byte)(m_iBalance >> 8);
            byRecord[3] = (byte)m_iBalance;
            byRecord[4] = (byte)(m_iTransactions >> 8);
            byRecord[5] = (byte)m_iTransactions;
            m_byCardID.CopyTo(byRecord, 16);
            if (byAPDU[2] != 0x32) return new byte[] { 0x6A, 0x83 };
            if (byAPDU[3] > byRecord.Length) return new byte[] { 0x6C, (byte)byRecord.Length };
            return byRecord.Take(byAPDU[3]).Concat(Reader.SW_OK).ToArray();
        }
    }
}
