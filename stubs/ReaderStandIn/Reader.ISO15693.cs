// Part of the reader stand-in (see Program.cs): the ISO15693 tag, an ST M24LR: its UID, 64 blocks of
// 4 bytes with a lock bit each, the quiet state and the energy-harvesting configuration register.
using System;

namespace ReaderStandIn
{
    partial class Reader
    {
        private byte[] m_byUID_V = { 0xE0, 0x02, 0x22, 0x00, 0x41, 0x5C, 0x3A, 0x17 };
        private byte[] m_byBlock_V = new byte[64 * 4];
        private bool[] m_bLocked_V = new bool[64];
        // After Stay Quiet the tag answers nothing until the next Get UID (inventory).
        private bool m_bQuiet_V = false;
        private byte m_byEH_V = 0x00;

        private void AddISO15693()
        {
            m_dicCommand[0x0301] = (d, r) => { m_bQuiet_V = false; r.AddRange(m_byUID_V); return OK; };
            m_dicCommand[0x0302] = Tag_V(0, (d, r) => { m_bQuiet_V = true; return OK; });
            m_dicCommand[0x0303] = Tag_V(2, (d, r) => { r.AddRange(new ArraySegment<byte>(m_byBlock_V, d[0] * 4, 4)); return OK; });
            m_dicCommand[0x0304] = Tag_V(3, (d, r) =>
            {
                // A reply carries under 252 data bytes: 62 blocks at most.
                if (d[1] == 0 || d[1] > 62) return PARAMETER_ERROR;
                if (d[0] + d[1] > m_bLocked_V.Length) return OUT_OF_RANGE;
                r.AddRange(new ArraySegment<byte>(m_byBlock_V, d[0] * 4, d[1] * 4));
                return OK;
            });
            m_dicCommand[0x0305] = Tag_V(6, (d, r) =>
            {
                if (m_bLocked_V[d[0]]) return CARD_ERROR;
                Array.Copy(d, 1, m_byBlock_V, d[0] * 4, 4);
                return OK;
            });
            m_dicCommand[0x0306] = Tag_V(2, (d, r) => { r.Add((byte)(m_bLocked_V[d[0]] ? 0x01 : 0x00)); return OK; });
            // A block is locked for good: locking it again is refused as a write to it is.
            m_dicCommand[0x0307] = Tag_V(2, (d, r) =>
            {
                if (m_bLocked_V[d[0]]) return CARD_ERROR;
                m_bLocked_V[d[0]] = true;
                return OK;
            });
            m_dicCommand[0x0320] = (d, r) =>
            {
                if (m_bQuiet_V) return NO_CARD;
                if (d.Length != 1) return PARAMETER_ERROR;
                m_byEH_V = d[0];
                r.Add(m_byEH_V);
                return OK;
            };
        }

        /// <summary>
        /// A command to the tag, taking iLength data bytes whose first two, if any, are a block number
        /// (high byte first): a quiet tag does not answer, a wrong length or a block past the last is
        /// refused. The command gets the block number in one byte, followed by the rest.
        /// </summary>
        private Command Tag_V(int iLength, Command fnCommand)
        {
            return (d, r) =>
            {
                if (m_bQuiet_V) return NO_CARD;
                if (d.Length != iLength) return PARAMETER_ERROR;
                if (iLength == 0) return fnCommand(d, r);
                if (((d[0] << 8) | d[1]) >= m_bLocked_V.Length) return OUT_OF_RANGE;
                byte[] byData = new byte[d.Length - 1];
                Array.Copy(d, 1, byData, 0, byData.Length);
                return fnCommand(byData, r);
            };
        }
    }
}
