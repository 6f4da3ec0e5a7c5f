// Part of the reader stand-in (see Program.cs): the CYTEREN (GIGA-TMS) card application: its card
// number, a ten-digit rental code and 16 data blocks of 16 bytes, each under a one-byte command.
using System;
using System.Linq;
using System.Text;

namespace ReaderStandIn
{
    class CyterenApplet : Applet
    {
        private static readonly byte[] AID = Encoding.ASCII.GetBytes("GIGA-TMS");
        private byte[] m_byCardID = { 0x2C, 0x7E, 0x41, 0x95 };
        private byte[] m_byRentalCode = Encoding.ASCII.GetBytes("0000000000");
        private byte[,] m_byBlock = new byte[16, 16];

        public override byte[] Select(byte[] byAID)
        {
            return byAID.SequenceEqual(AID) ? Reader.SW_OK : null;
        }

        /// <summary>
        /// 01 block: read; 02: card number (alone, no status word); 03 block data(16): write;
        /// 04 digits(10, ASCII): set the rental code; 05: get it.
        /// </summary>
        public override byte[] Process(byte[] byAPDU)
        {
            byte[] byWrongLength = { 0x67, 0x00 }, byNoBlock = { 0x6A, 0x83 };
            switch (byAPDU[0])
            {
                case 0x01:
                    if (byAPDU.Length != 2) return byWrongLength;
                    if (byAPDU[1] >= m_byBlock.GetLength(0)) return byNoBlock;
                    return Enumerable.Range(0, 16).Select(i => m_byBlock[byAPDU[1], i]).Concat(Reader.SW_OK).ToArray();
                case 0x02:
                    return m_byCardID;
                case 0x03:
                    if (byAPDU.Length != 18) return byWrongLength;
                    if (byAPDU[1] >= m_byBlock.GetLength(0)) return byNoBlock;
                    for (int i = 0; i < 16; i++) m_byBlock[byAPDU[1], i] = byAPDU[2 + i];
                    return Reader.SW_OK;
                case 0x04:
                    if (byAPDU.Length != 11) return byWrongLength;
                    if (byAPDU.Skip(1).Any(b => b < '0' || b > '9')) return new byte[] { 0x6A, 0x80 };
                    m_byRentalCode = byAPDU.Skip(1).ToArray();
                    return Reader.SW_OK;
                case 0x05:
                    return m_byRentalCode.Concat(Reader.SW_OK).ToArray();
            }
            return Reader.SW_INS_NOT_SUPPORTED;
        }
    }
}
