// Part of the reader stand-in (see Program.cs): the SRTAG's NDEF application (an NFC type 4 tag):
// the capability container (file E103) and the NDEF file (0001, 256 bytes), a read and a write
// password of 16 bytes, and a lock on reading or writing the NDEF file that asks for them.
using System;
using System.Linq;

namespace ReaderStandIn
{
    class SrtagApplet : Applet
    {
        private static readonly byte[] AID = { 0xD2, 0x76, 0x00, 0x00, 0x85, 0x01, 0x01 };
        private static readonly byte[] SW_WRONG_LENGTH = { 0x67, 0x00 }, SW_SECURITY = { 0x69, 0x82 },
            SW_WRONG_P1P2 = { 0x6A, 0x86 }, SW_WRONG_OFFSET = { 0x6B, 0x00 }, SW_WRONG_PASSWORD = { 0x63, 0x00 };
        private byte[] m_byNDEF = new byte[256];
        // Index 0 is the read password / lock (P2 = 01), index 1 the write password / lock (P2 = 02).
        private byte[][] m_byPassword = { new byte[16], new byte[16] };
        private bool[] m_bLocked = new bool[2];
        private bool[] m_bVerified = new bool[2];
        private int m_iFile = -1;

        public override byte[] Select(byte[] byAID)
        {
            if (!byAID.SequenceEqual(AID)) return null;
            m_iFile = -1;
            m_bVerified = new bool[2];
            return Reader.SW_OK;
        }

        public override byte[] Process(byte[] byAPDU)
        {
            if (byAPDU.Length < 4) return SW_WRONG_LENGTH;
            int iP1P2 = (byAPDU[2] << 8) | byAPDU[3];
            int iLc = byAPDU.Length > 4 ? byAPDU[4] : 0;
            int iWhich = byAPDU[3] - 1;
            switch (byAPDU[1])
            {
                case 0xA4:
                    // SELECT FILE by its identifier.
                    if (byAPDU.Length < 7 || iLc != 2) return SW_WRONG_LENGTH;
                    int iFile = (byAPDU[5] << 8) | byAPDU[6];
                    if (iFile != 0xE103 && iFile != 0x0001) return Reader.SW_FILE_NOT_FOUND;
                    m_iFile = iFile;
                    return Reader.SW_OK;
                case 0xB0:
                    // READ BINARY: Le bytes at offset P1P2 of the selected file.
                    byte[] byFile = m_iFile == 0xE103 ? CapabilityContainer() : m_iFile == 0x0001 ? m_byNDEF : null;
                    if (byFile == null) return new byte[] { 0x69, 0x86 };
                    if (m_iFile == 0x0001 && m_bLocked[0] && !m_bVerified[0]) return SW_SECURITY;
                    if (iP1P2 + iLc > byFile.Length) return SW_WRONG_OFFSET;
                    return byFile.Skip(iP1P2).Take(iLc).Concat(Reader.SW_OK).ToArray();
                case 0xD6:
                    // UPDATE BINARY: the capability container cannot be written.
                    if (m_iFile != 0x0001) return new byte[] { 0x69, 0x86 };
                    if (byAPDU.Length != 5 + iLc) return SW_WRONG_LENGTH;
                    if (m_bLocked[1] && !m_bVerified[1]) return SW_SECURITY;
                    if (iP1P2 + iLc > m_byNDEF.Length) return SW_WRONG_OFFSET;
                    Array.Copy(byAPDU, 5, m_byNDEF, iP1P2, iLc);
                    return Reader.SW_OK;
                case 0x20:
                    // VERIFY the read or write password.
                    if (iP1P2 != 1 && iP1P2 != 2) return SW_WRONG_P1P2;
                    if (iLc != 16 || byAPDU.Length != 21) return SW_WRONG_LENGTH;
                    m_bVerified[iWhich] = byAPDU.Skip(5).SequenceEqual(m_byPassword[iWhich]);
                    return m_bVerified[iWhich] ? Reader.SW_OK : SW_WRONG_PASSWORD;
                case 0x24:
                    // CHANGE REFERENCE DATA: a new read or write password, after the write password.
                    if (iP1P2 != 1 && iP1P2 != 2) return SW_WRONG_P1P2;
                    if (iLc != 16 || byAPDU.Length != 21) return SW_WRONG_LENGTH;
                    if (!m_bVerified[1]) return SW_SECURITY;
                    m_byPassword[iWhich] = byAPDU.Skip(5).ToArray();
                    return Reader.SW_OK;
                case 0x28:
                case 0x26:
                    // ENABLE (lock) / DISABLE (unlock) VERIFICATION REQUIREMENT, after the write password.
                    if (iP1P2 != 1 && iP1P2 != 2) return SW_WRONG_P1P2;
                    if (!m_bVerified[1]) return SW_SECURITY;
                    m_bLocked[iWhich] = byAPDU[1] == 0x28;
                    return Reader.SW_OK;
            }
            return Reader.SW_INS_NOT_SUPPORTED;
        }

        /// <summary>
        /// CC length 15, mapping version 2.0, MLe and MLc 246, and the NDEF file's control TLV:
        /// its identifier, size, and read/write access (00 free, 80 locked).
        /// </summary>
        private byte[] CapabilityContainer()
        {
            return new byte[] { 0x00, 0x0F, 0x20, 0x00, 0xF6, 0x00, 0xF6, 0x04, 0x06, 0x00, 0x01,
                (byte)(m_byNDEF.Length >> 8), (byte)m_byNDEF.Length, (byte)(m_bLocked[0] ? 0x80 : 0x00), (byte)(m_bLocked[1] ? 0x80 : 0x00) };
        }
    }
}
