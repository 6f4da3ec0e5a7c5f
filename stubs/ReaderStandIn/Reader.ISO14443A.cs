// Part of the reader stand-in (see Program.cs): the ISO14443A card's memories: Halt/Deselect, the Mifare Classic sectors, Mifare Plus AES keys, the Ultralight/NTag pages, the Ultralight C key and the EV1 password.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReaderStandIn
{
    partial class Reader
    {
        // Mifare Classic 1K: 16 sectors of 4 blocks. Block 0 is the manufacturer block; the last
        // block of a sector holds key A, the access bits and key B. Block 5 is a value block of 100.
        private byte[][] m_byBlock = new byte[64][];
        // Mifare Plus (security level 3) reads the same blocks after an AES authentication with
        // the sector's key A or key B: key 2 * sector + 0 / 1.
        private byte[][] m_byAESKey = new byte[32][];
        // The Ultralight/NTag page memory, 4 bytes a page: UID and lock bytes in pages 0-2 (0 and
        // 1 read only), OTP in page 3. Pages from PROTECTED_PAGE on need an Ultralight C or EV1
        // authentication since the card was last activated.
        private const int PROTECTED_PAGE = 40;
        private byte[][] m_byPage = new byte[48][];
        private byte[] m_by3DESKey = { 0x49, 0x45, 0x4D, 0x4B, 0x41, 0x45, 0x52, 0x42, 0x21, 0x4E, 0x41, 0x43, 0x55, 0x4F, 0x59, 0x46 };
        private byte[] m_byPassword = { 0xFF, 0xFF, 0xFF, 0xFF };
        private byte[] m_byPACK = { 0x80, 0x80 };
        private bool m_bPagesAuthenticated = false;

        private void AddISO14443A()
        {
            byte[] byTrailer = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x07, 0x80, 0x69, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            for (int i = 0; i < m_byBlock.Length; i++) m_byBlock[i] = i % 4 == 3 ? (byte[])byTrailer.Clone() : new byte[16];
            Array.Copy(m_byUID_A, m_byBlock[0], 7);
            m_byBlock[0][7] = 0x08;
            m_byBlock[5] = ValueBlock(100, 5);
            for (int i = 0; i < m_byAESKey.Length; i++) m_byAESKey[i] = Enumerable.Repeat((byte)0xFF, 16).ToArray();
            for (int i = 0; i < m_byPage.Length; i++) m_byPage[i] = new byte[4];
            byte[] u = m_byUID_A;
            m_byPage[0] = new byte[] { u[0], u[1], u[2], (byte)(0x88 ^ u[0] ^ u[1] ^ u[2]) };
            m_byPage[1] = new byte[] { u[3], u[4], u[5], u[6] };
            m_byPage[2] = new byte[] { (byte)(u[3] ^ u[4] ^ u[5] ^ u[6]), 0x48, 0x00, 0x00 };

            // Halt, Deselect; Mifare Classic Read, Write, Increase, Decrease; Mifare Plus Test.
            m_dicCommand[0x0103] = (d, r) => Deactivate();
            m_dicCommand[0x0104] = (d, r) => Deactivate();
            m_dicCommand[0x0110] = (d, r) => Mifare(d, 6, 0, (b, v) => { r.AddRange(ReadBlock(b)); return OK; });
            m_dicCommand[0x0111] = (d, r) => Mifare(d, 6, 16, (b, v) => { if (b == 0) return CARD_ERROR; m_byBlock[b] = v; return OK; });
            m_dicCommand[0x0112] = (d, r) => Mifare(d, 6, 4, (b, v) => AddValue(b, BitConverter.ToInt32(v, 0), r));
            m_dicCommand[0x0113] = (d, r) => Mifare(d, 6, 4, (b, v) => AddValue(b, -BitConverter.ToInt32(v, 0), r));
            m_dicCommand[0x0118] = (d, r) => Mifare(d, 16, 0, (b, v) => { r.AddRange(ReadBlock(b)); return OK; });
            // Page reads (EV1, Ultralight, Ultralight C, NTag) and writes (Ultralight, Ultralight C,
            // EV1, NTag) share the one page memory; Ultralight C and EV1 Authenticate open its
            // protected pages. EV1 Read Page sends its page in two bytes, the others in one.
            foreach (int iRead in new[] { 0x0120, 0x0121, 0x0123, 0x0128 })
                m_dicCommand[iRead] = (d, r) => Page(d, iRead == 0x0120 ? 2 : 1, 0, p => { r.AddRange(m_byPage[p]); return OK; });
            foreach (int iWrite in new[] { 0x0122, 0x0124, 0x0126, 0x0129 })
                m_dicCommand[iWrite] = (d, r) => Page(d, 1, 4, p => { if (p < 2) return CARD_ERROR; Array.Copy(d, 1, m_byPage[p], 0, 4); return OK; });
            m_dicCommand[0x0125] = (d, r) => Authenticate(d, m_by3DESKey, r, new byte[0]);
            m_dicCommand[0x0127] = (d, r) => Authenticate(d, m_byPassword, r, m_byPACK);
        }

        private byte Deactivate()
        {
            if (!m_bActive_A) return NO_CARD;
            m_bActive_A = false;
            return OK;
        }

        private static byte[] ValueBlock(int iValue, int iBlock)
        {
            byte[] byValue = BitConverter.GetBytes(iValue);
            byte[] byBlock = new byte[16];
            for (int i = 0; i < 4; i++)
            {
                byBlock[i] = byBlock[i + 8] = byValue[i];
                byBlock[i + 4] = (byte)~byValue[i];
                byBlock[12 + i] = (byte)(i % 2 == 0 ? iBlock : ~iBlock);
            }
            return byBlock;
        }

        // A sector trailer reads with key A as zeros, as a card never gives key A out.
        private byte[] ReadBlock(int iBlock)
        {
            byte[] byData = (byte[])m_byBlock[iBlock].Clone();
            if (iBlock % 4 == 3) Array.Clear(byData, 0, 6);
            return byData;
        }

        /// <summary>
        /// Block, key type (0 = A, 1 = B), the key (6 bytes Mifare Classic, 16 bytes AES Mifare
        /// Plus) and iValueLength bytes more, which fnDo gets with the block after the key matched.
        /// </summary>
        private byte Mifare(byte[] byData, int iKeyLength, int iValueLength, Func<int, byte[], byte> fnDo)
        {
            if (!m_bActive_A) return NO_CARD;
            if (byData.Length != 2 + iKeyLength + iValueLength || byData[1] > 1) return PARAMETER_ERROR;
            int iBlock = byData[0];
            if (iBlock >= m_byBlock.Length) return OUT_OF_RANGE;
            byte[] byKey = iKeyLength == 16 ? m_byAESKey[iBlock / 4 * 2 + byData[1]] : m_byBlock[iBlock / 4 * 4 + 3].Skip(byData[1] * 10).Take(6).ToArray();
            if (!byKey.SequenceEqual(byData.Skip(2).Take(iKeyLength))) return AUTHENTICATION_FAIL;
            return fnDo(iBlock, byData.Skip(2 + iKeyLength).ToArray());
        }

        // Increase and Decrease work on a block in the value format (value, its inverse, value,
        // address four times) and answer the new value, low byte first.
        private byte AddValue(int iBlock, int iAdd, List<byte> lstReply)
        {
            byte[] byBlock = m_byBlock[iBlock];
            int iValue = BitConverter.ToInt32(byBlock, 0);
            if (iBlock % 4 == 3 || !ValueBlock(iValue, byBlock[12]).SequenceEqual(byBlock)) return CARD_ERROR;
            m_byBlock[iBlock] = ValueBlock(unchecked(iValue + iAdd), byBlock[12]);
            lstReply.AddRange(BitConverter.GetBytes(unchecked(iValue + iAdd)));
            return OK;
        }

        /// <summary>
        /// Page number (iPageLength bytes, high byte first) and iDataLength bytes more; fnDo gets
        /// the page once it is in range and, when protected, authenticated.
        /// </summary>
        private byte Page(byte[] byData, int iPageLength, int iDataLength, Func<int, byte> fnDo)
        {
            if (!m_bActive_A) return NO_CARD;
            if (byData.Length != iPageLength + iDataLength) return PARAMETER_ERROR;
            int iPage = iPageLength == 2 ? (byData[0] << 8) | byData[1] : byData[0];
            if (iPage >= m_byPage.Length) return OUT_OF_RANGE;
            if (iPage >= PROTECTED_PAGE && !m_bPagesAuthenticated) return AUTHENTICATION_FAIL;
            return fnDo(iPage);
        }

        private byte Authenticate(byte[] byData, byte[] bySecret, List<byte> lstReply, byte[] byAnswer)
        {
            if (!m_bActive_A) return NO_CARD;
            if (byData.Length != bySecret.Length) return PARAMETER_ERROR;
            m_bPagesAuthenticated = byData.SequenceEqual(bySecret);
            if (!m_bPagesAuthenticated) return AUTHENTICATION_FAIL;
            lstReply.AddRange(byAnswer);
            return OK;
        }
    }
}
