// Part of the reader stand-in (see Program.cs): the ISO14443B family's cards besides the shared B
// card: its Deselect, a Cepas purse (balance, transaction log), an SRI tag's blocks, a Felica card
// and a PicoTag.
using System;
using System.Collections.Generic;
using System.Text;

namespace ReaderStandIn
{
    partial class Reader
    {
        private byte[] m_byCepasCSN = { 0x80, 0x00, 0x14, 0x2A, 0x6C, 0x31, 0x90, 0x05 };
        private byte[] m_byCepasCAN = { 0x10, 0x09, 0x64, 0x00, 0x12, 0x34, 0x56, 0x78 };
        // Amounts in cents; dates in days and times in seconds from 1995-01-01.
        private int m_iCepasBalance = 1523;
        private int m_iCepasAutoload = 2000;
        private DateTime m_dtCepasCreated = new DateTime(2021, 3, 8), m_dtCepasExpiry = new DateTime(2029, 3, 31);
        // The transaction log, latest first: type, amount, time, user data.
        private List<Tuple<byte, int, DateTime, string>> m_lstCepasLog = new List<Tuple<byte, int, DateTime, string>>
        {
            Tuple.Create((byte)0x31, -142, new DateTime(2026, 12, 12, 8, 15, 32), "BUS 174 "),
            Tuple.Create((byte)0x30, -187, new DateTime(2026, 12, 11, 18, 2, 7), "MRT NS24"),
            Tuple.Create((byte)0x75, 2000, new DateTime(2026, 12, 11, 17, 58, 40), "TOP-UP  "),
        };
        private byte[] m_bySRI_UID = { 0xD0, 0x02, 0x1B, 0x4A, 0x71, 0x95, 0x33, 0x08 };
        private byte[][] m_bySRIBlock = new byte[128][];
        private byte[] m_byFelicaIDm = { 0x01, 0x2E, 0x4C, 0x5A, 0x8B, 0x12, 0x07, 0x36 };
        private byte[] m_byFelicaSystemCode = { 0x00, 0x03 };
        private byte[] m_byPicoTagUID = { 0x8E, 0x5C, 0x31, 0x00, 0xF7, 0xFF, 0x12, 0xE0 };

        private void AddISO14443B()
        {
            for (int i = 0; i < m_bySRIBlock.Length; i++) m_bySRIBlock[i] = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF };
            m_dicCommand[0x0204] = (d, r) =>
            {
                if (!m_bActive_B) return NO_CARD;
                m_bActive_B = m_bJDL_PIN1 = m_bJDL_PIN2 = false;
                return OK;
            };
            m_dicCommand[0x0220] = (d, r) => { m_bActive_B = true; r.AddRange(m_byCepasCSN); return OK; };
            m_dicCommand[0x0221] = CepasGetInfo;
            m_dicCommand[0x0222] = CepasReadTransactionRecord;
            m_dicCommand[0x0230] = (d, r) => { r.AddRange(m_bySRI_UID); return OK; };
            m_dicCommand[0x0231] = (d, r) =>
            {
                if (d.Length != 1) return PARAMETER_ERROR;
                if (d[0] >= m_bySRIBlock.Length) return OUT_OF_RANGE;
                r.AddRange(m_bySRIBlock[d[0]]);
                return OK;
            };
            // Any of the 128 blocks takes any four bytes in this stub, while on an SRIX4K tag
            // blocks 5 and 6 are binary counters that can only count down.
            m_dicCommand[0x0232] = (d, r) =>
            {
                if (d.Length != 5) return PARAMETER_ERROR;
                if (d[0] >= m_bySRIBlock.Length) return OUT_OF_RANGE;
                Array.Copy(d, 1, m_bySRIBlock[d[0]], 0, 4);
                return OK;
            };
            m_dicCommand[0x0501] = FelicaGetUID;
            m_dicCommand[0x0701] = (d, r) => { r.AddRange(m_byPicoTagUID); return OK; };
        }

        private byte CepasGetInfo(byte[] byData, List<byte> lstReply)
        {
            if (!m_bActive_B) return NO_CARD;
            DateTime dtBase = new DateTime(1995, 1, 1);
            int iExpiry = (int)(m_dtCepasExpiry - dtBase).TotalDays, iCreated = (int)(m_dtCepasCreated - dtBase).TotalDays;
            lstReply.Add(0x02);
            lstReply.Add(0x01);
            lstReply.AddRange(Bytes(m_iCepasBalance, 3));
            lstReply.AddRange(Bytes(m_iCepasAutoload, 3));
            lstReply.AddRange(m_byCepasCAN);
            lstReply.AddRange(m_byCepasCSN);
            lstReply.AddRange(Bytes(iExpiry, 2));
            lstReply.AddRange(Bytes(iCreated, 2));
            lstReply.Add((byte)m_lstCepasLog.Count);
            return OK;
        }

        private byte CepasReadTransactionRecord(byte[] byData, List<byte> lstReply)
        {
            if (!m_bActive_B) return NO_CARD;
            if (byData.Length != 1) return PARAMETER_ERROR;
            if (byData[0] >= m_lstCepasLog.Count) return OUT_OF_RANGE;
            Tuple<byte, int, DateTime, string> objRecord = m_lstCepasLog[byData[0]];
            lstReply.Add(objRecord.Item1);
            lstReply.AddRange(Bytes(objRecord.Item2, 3));
            lstReply.AddRange(Bytes((int)(uint)(objRecord.Item3 - new DateTime(1995, 1, 1)).TotalSeconds, 4));
            lstReply.AddRange(Encoding.ASCII.GetBytes(objRecord.Item4));
            return OK;
        }

        /// <summary>
        /// Polling with a system code: FF in a byte matches any; another code finds no card.
        /// </summary>
        private byte FelicaGetUID(byte[] byData, List<byte> lstReply)
        {
            if (byData.Length != 3) return PARAMETER_ERROR;
            for (int i = 0; i < 2; i++)
                if (byData[i] != 0xFF && byData[i] != m_byFelicaSystemCode[i]) return NO_CARD;
            lstReply.AddRange(m_byFelicaIDm);
            return OK;
        }

        /// <summary>The low iCount bytes of the value, high byte first.</summary>
        private static byte[] Bytes(int iValue, int iCount)
        {
            byte[] byValue = new byte[iCount];
            for (int i = 0; i < iCount; i++) byValue[i] = (byte)(iValue >> (8 * (iCount - 1 - i)));
            return byValue;
        }
    }
}
