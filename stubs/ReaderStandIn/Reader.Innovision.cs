// Part of the reader stand-in (see Program.cs): the Innovision memory tag: 15 blocks of 8 bytes,
// block 0 holds its 7-byte UID and cannot be written.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReaderStandIn
{
    partial class Reader
    {
        private byte[] m_byInnovision = new byte[15 * 8];

        private void AddInnovision()
        {
            new byte[] { 0x3B, 0x6C, 0x1A, 0x00, 0x00, 0x52, 0x09 }.CopyTo(m_byInnovision, 0);
            m_dicCommand[0x0160] = (d, r) => { r.AddRange(m_byInnovision.Take(7)); return OK; };
            m_dicCommand[0x0161] = (d, r) =>
            {
                if (d.Length != 1) return PARAMETER_ERROR;
                if (d[0] >= m_byInnovision.Length / 8) return OUT_OF_RANGE;
                r.AddRange(m_byInnovision.Skip(d[0] * 8).Take(8));
                return OK;
            };
            m_dicCommand[0x0162] = (d, r) =>
            {
                if (d.Length != 9) return PARAMETER_ERROR;
                if (d[0] >= m_byInnovision.Length / 8) return OUT_OF_RANGE;
                if (d[0] == 0) return CARD_ERROR;
                Array.Copy(d, 1, m_byInnovision, d[0] * 8, 8);
                return OK;
            };
        }
    }
}
