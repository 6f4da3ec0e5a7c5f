// Part of the reader stand-in (see Program.cs): the passport chip of a test passport (ICAO Doc 9303
// application: its MRZ, EF.COM and data groups 1, 2 with a face image, 11, 12 and 13, read under
// secure messaging after Basic Access Control with the keys of its own MRZ), and the reader's
// ePassport commands: Get MRZ and the chip's challenge over ISO14443A or B.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ReaderStandIn
{
    partial class Reader
    {
        private PassportApplet m_objPassport = new PassportApplet();

        private void AddEPassport()
        {
            m_lstApplet.Add(m_objPassport);
            m_dicCommand[0x0A01] = (d, r) => { r.AddRange(Encoding.ASCII.GetBytes(m_objPassport.MRZ[0] + "\r" + m_objPassport.MRZ[1] + "\r")); return OK; };
            m_dicCommand[0x0A02] = (d, r) => m_bActive_A ? Challenge(r) : NO_CARD;
            m_dicCommand[0x0A03] = (d, r) => m_bActive_B ? Challenge(r) : NO_CARD;
        }

        /// <summary>
        /// The reader selects the passport application and answers the chip's GET CHALLENGE data.
        /// </summary>
        private byte Challenge(List<byte> lstReply)
        {
            List<byte> lstAnswer = new List<byte>();
            Apdu(new byte[] { 0x00, 0xA4, 0x04, 0x0C, 0x07 }.Concat(PassportApplet.AID).ToArray(), lstAnswer);
            lstAnswer.Clear();
            Apdu(new byte[] { 0x00, 0x84, 0x00, 0x00, 0x08 }, lstAnswer);
            if (lstAnswer.Count != 10) return CARD_ERROR;
            lstReply.AddRange(lstAnswer.GetRange(0, 8));
            return OK;
        }
    }

    class PassportApplet : Applet
    {
        public static readonly byte[] AID = { 0xA0, 0x00, 0x00, 0x02, 0x47, 0x10, 0x01 };
        private static readonly byte[] SW_AUTHENTICATION_FAILED = { 0x63, 0x00 };
        private static readonly byte[] SW_SECURITY_NOT_SATISFIED = { 0x69, 0x82 };
        private static readonly byte[] SW_SM_OBJECTS_INCORRECT = { 0x69, 0x88 };
        private static readonly byte[] SW_NO_CURRENT_EF = { 0x69, 0x86 };
        private static readonly byte[] SW_WRONG_OFFSET = { 0x6B, 0x00 };

        public readonly string[] MRZ = { "P<UTOERIKSSON<<ANNA<MARIA<<<<<<<<<<<<<<<<<<<", "TR48219370UTO8507147F3103027<<<<<<<<<<<<<<06" };
        // The files by file ID (01 + short file ID), the selected one, the last challenge, and the
        // session of a successful authentication (none before it and after a wrong MAC).
        private Dictionary<int, byte[]> m_dicFile = new Dictionary<int, byte[]>();
        private byte[] m_byFile = null;
        private byte[] m_byRndIC = null;
        private byte[] m_byKSEnc = null, m_byKSMac = null, m_bySSC = null;
        private RandomNumberGenerator m_objRandom = RandomNumberGenerator.Create();

        public PassportApplet()
        {
            byte[] byTags = { 0x61, 0x75, 0x6B, 0x6C, 0x6D };
            m_dicFile[0x011E] = Tlv(0x60, Tlv(0x5F01, Ascii("0107")), Tlv(0x5F36, Ascii("040000")), Tlv(0x5C, byTags));
            m_dicFile[0x0101] = Tlv(0x61, Tlv(0x5F1F, Ascii(MRZ[0] + MRZ[1])));
            m_dicFile[0x0102] = Tlv(0x75, Tlv(0x7F61, Tlv(0x02, new byte[] { 0x01 }), Tlv(0x7F60,
                Tlv(0xA1, Tlv(0x80, new byte[] { 0x01, 0x01 }), Tlv(0x81, new byte[] { 0x02 }), Tlv(0x87, new byte[] { 0x01, 0x01 }), Tlv(0x88, new byte[] { 0x00, 0x08 })),
                Tlv(0x5F2E, FaceRecord()))));
            // DG11, DG12 and DG13 are longer than 127 bytes, so their lengths follow 81.
            m_dicFile[0x010B] = Tlv(0x6B, Tlv(0x5C, new byte[] { 0x5F, 0x10, 0x5F, 0x2B, 0x5F, 0x11, 0x5F, 0x13, 0x5F, 0x42, 0x5F, 0x12 }),
                Tlv(0x5F10, Ascii("UTO-850714-2233")), Tlv(0x5F2B, Ascii("19850714")), Tlv(0x5F11, Ascii("ZENITH<UTOPIA")), Tlv(0x5F13, Ascii("ENGINEER")),
                Tlv(0x5F42, Ascii("12<HARBOUR<ROAD<OLD<TOWN<ZENITH<CITY<UTOPIA")), Tlv(0x5F12, Ascii("+99<555<0100<123")));
            m_dicFile[0x010C] = Tlv(0x6C, Tlv(0x5C, new byte[] { 0x5F, 0x19, 0x5F, 0x26, 0x5F, 0x1B }),
                Tlv(0x5F19, Ascii("PASSPORT<OFFICE<ZENITH")), Tlv(0x5F26, Ascii("20210303")),
                Tlv(0x5F1B, Ascii("VALID<FOR<ALL<COUNTRIES<EXCEPT<THOSE<NAMED<BY<THE<ISSUING<STATE<AT<THE<TIME<OF<TRAVEL")));
            m_dicFile[0x010D] = Tlv(0x6D, Tlv(0x53, Ascii("RESIDENT<NO<00421<ISSUED<BY<THE<PASSPORT<OFFICE<ZENITH<UNDER<THE<RESIDENCE<ACT<OF<UTOPIA<VALID<UNTIL<THE<EXPIRY<OF<THE<PASSPORT")));
        }

        public override byte[] Select(byte[] byAID)
        {
            if (!byAID.SequenceEqual(AID)) return null;
            m_byKSMac = null;
            m_byFile = null;
            return Reader.SW_OK;
        }

        public override byte[] Process(byte[] byAPDU)
        {
            if (byAPDU.Length < 5) return Reader.SW_INS_NOT_SUPPORTED;
            if (byAPDU[0] == 0x00 && byAPDU[1] == 0x84)
            {
                // A new challenge ends the session.
                m_byKSMac = null;
                m_byRndIC = Random(8);
                return m_byRndIC.Concat(Reader.SW_OK).ToArray();
            }
            if (byAPDU[0] == 0x00 && byAPDU[1] == 0x82) return ExternalAuthenticate(byAPDU);
            if (byAPDU[0] != 0x0C || m_byKSMac == null) return SW_SECURITY_NOT_SATISFIED;
            return Secure(byAPDU);
        }

        /// <summary>
        /// Checks E.IFD and M.IFD with the keys of the passport's own MRZ information (number,
        /// birth and expiry dates with their check digits) and that RND.IC is the last challenge;
        /// answers E.IC and M.IC and starts the session.
        /// </summary>
        private byte[] ExternalAuthenticate(byte[] byAPDU)
        {
            byte[] byChallenge = m_byRndIC;
            m_byRndIC = null;
            if (byChallenge == null || byAPDU.Length < 45 || byAPDU[4] != 0x28) return SW_SECURITY_NOT_SATISFIED;
            string strInfo = MRZ[1].Substring(0, 10) + MRZ[1].Substring(13, 7) + MRZ[1].Substring(21, 7);
            byte[] bySeed = Part(SHA1.Create().ComputeHash(Ascii(strInfo)), 0, 16);
            byte[] byKEnc = Key(bySeed, 1), byKMac = Key(bySeed, 2);
            byte[] byE = Part(byAPDU, 5, 32);
            if (!Mac(byKMac, Pad(byE)).SequenceEqual(Part(byAPDU, 37, 8))) return SW_AUTHENTICATION_FAILED;
            byte[] byS = Crypt(byKEnc, byE, false);
            if (!Part(byS, 8, 8).SequenceEqual(byChallenge)) return SW_AUTHENTICATION_FAILED;
            byte[] byKIC = Random(16);
            byte[] byEIC = Crypt(byKEnc, byChallenge.Concat(Part(byS, 0, 8)).Concat(byKIC).ToArray(), true);
            byte[] bySession = new byte[16];
            for (int i = 0; i < 16; i++) bySession[i] = (byte)(byS[16 + i] ^ byKIC[i]);
            m_byKSEnc = Key(bySession, 1);
            m_byKSMac = Key(bySession, 2);
            m_bySSC = Part(byChallenge, 4, 4).Concat(Part(byS, 4, 4)).ToArray();
            return byEIC.Concat(Mac(byKMac, Pad(byEIC))).Concat(Reader.SW_OK).ToArray();
        }

        /// <summary>
        /// SELECT (DO87: file ID) and READ BINARY (DO97: length) under secure messaging: a wrong
        /// MAC ends the session; the answer holds DO87 (data), DO99 (status word) and DO8E.
        /// </summary>
        private byte[] Secure(byte[] byAPDU)
        {
            byte[] byBody = Part(byAPDU, 5, Math.Min(byAPDU[4], byAPDU.Length - 5));
            int iMacAt = byBody.Length - 10;
            Increase();
            if (iMacAt < 0 || byBody[iMacAt] != 0x8E ||
                !Mac(m_byKSMac, Pad(m_bySSC.Concat(Pad(Part(byAPDU, 0, 4))).Concat(Part(byBody, 0, iMacAt)).ToArray())).SequenceEqual(Part(byBody, iMacAt + 2, 8)))
            {
                m_byKSMac = null;
                return SW_SM_OBJECTS_INCORRECT;
            }
            byte[] byData = null;
            byte[] bySW = Reader.SW_OK;
            if (byAPDU[1] == 0xA4 && iMacAt > 3 && byBody[0] == 0x87)
            {
                byte[] byFID = Unpad(Crypt(m_byKSEnc, Part(byBody, 3, byBody[1] - 1), false));
                if (byFID.Length != 2 || !m_dicFile.TryGetValue((byFID[0] << 8) | byFID[1], out m_byFile)) bySW = Reader.SW_FILE_NOT_FOUND;
            }
            else if (byAPDU[1] == 0xB0 && iMacAt == 3 && byBody[0] == 0x97)
            {
                int iOffset = (byAPDU[2] << 8) | byAPDU[3];
                if (m_byFile == null) bySW = SW_NO_CURRENT_EF;
                else if (iOffset >= m_byFile.Length) bySW = SW_WRONG_OFFSET;
                else byData = Part(m_byFile, iOffset, Math.Min(byBody[2] == 0 ? 256 : byBody[2], m_byFile.Length - iOffset));
            }
            else bySW = Reader.SW_INS_NOT_SUPPORTED;

            List<byte> lstAnswer = new List<byte>();
            if (byData != null) lstAnswer.AddRange(Tlv(0x87, new byte[] { 0x01 }.Concat(Crypt(m_byKSEnc, Pad(byData), true)).ToArray()));
            lstAnswer.AddRange(Tlv(0x99, bySW));
            Increase();
            lstAnswer.AddRange(Tlv(0x8E, Mac(m_byKSMac, Pad(m_bySSC.Concat(lstAnswer).ToArray()))));
            lstAnswer.AddRange(bySW);
            return lstAnswer.ToArray();
        }

        /// <summary>
        /// The ISO/IEC 19794-5 facial record that DG2's 5F2E holds: record header, facial
        /// information without landmark points, image information and a small JPEG face.
        /// </summary>
        private static byte[] FaceRecord()
        {
            byte[] byImage = Reader.FaceJpeg(36, 48);
            int iInfo = 20 + 12 + byImage.Length;
            List<byte> lstRecord = new List<byte>(Ascii("FAC\0010\0"));
            lstRecord.AddRange(new byte[] { 0, 0, (byte)((14 + iInfo) >> 8), (byte)(14 + iInfo), 0x00, 0x01 });
            lstRecord.AddRange(new byte[] { 0, 0, (byte)(iInfo >> 8), (byte)iInfo, 0x00, 0x00, 0x02, 0x03, 0x04, 0, 0, 0x01, 0, 0, 0, 0, 0, 0, 0, 0 });
            lstRecord.AddRange(new byte[] { 0x01, 0x00, 0x00, 36, 0x00, 48, 0x01, 0x02, 0x00, 0x00, 0x00, 0x00 });
            lstRecord.AddRange(byImage);
            return lstRecord.ToArray();
        }

        private void Increase()
        {
            for (int i = 7; i >= 0; i--)
                if (++m_bySSC[i] != 0) break;
        }

        private byte[] Random(int iLength)
        {
            byte[] byRandom = new byte[iLength];
            m_objRandom.GetBytes(byRandom);
            return byRandom;
        }

        private static byte[] Key(byte[] bySeed, byte byCounter)
        {
            return Part(SHA1.Create().ComputeHash(bySeed.Concat(new byte[] { 0, 0, 0, byCounter }).ToArray()), 0, 16);
        }

        private static byte[] Crypt(byte[] byKey, byte[] byData, bool bEncrypt)
        {
            TripleDES objDES = TripleDES.Create();
            objDES.Mode = CipherMode.CBC;
            objDES.Padding = PaddingMode.None;
            ICryptoTransform objTransform = bEncrypt ? objDES.CreateEncryptor(byKey, new byte[8]) : objDES.CreateDecryptor(byKey, new byte[8]);
            return objTransform.TransformFinalBlock(byData, 0, byData.Length);
        }

        // ISO 9797-1 MAC algorithm 3 over padded data: DES CBC with the first key half, the last
        // block with the whole key.
        private static byte[] Mac(byte[] byKey, byte[] byData)
        {
            byte[] byChain = new byte[8];
            DES objDES = DES.Create();
            objDES.Mode = CipherMode.CBC;
            objDES.Padding = PaddingMode.None;
            if (byData.Length > 8) byChain = objDES.CreateEncryptor(Part(byKey, 0, 8), new byte[8]).TransformFinalBlock(byData, 0, byData.Length - 8).Skip(byData.Length - 16).ToArray();
            TripleDES objLast = TripleDES.Create();
            objLast.Mode = CipherMode.CBC;
            objLast.Padding = PaddingMode.None;
            return objLast.CreateEncryptor(byKey, byChain).TransformFinalBlock(byData, byData.Length - 8, 8);
        }

        private static byte[] Pad(byte[] byData)
        {
            byte[] byPadded = new byte[(byData.Length / 8 + 1) * 8];
            byData.CopyTo(byPadded, 0);
            byPadded[byData.Length] = 0x80;
            return byPadded;
        }

        private static byte[] Unpad(byte[] byData)
        {
            return Part(byData, 0, Math.Max(0, Array.LastIndexOf(byData, (byte)0x80)));
        }

        private static byte[] Part(byte[] byData, int iStart, int iLength)
        {
            return byData.Skip(iStart).Take(iLength).ToArray();
        }

        private static byte[] Ascii(string strText)
        {
            return Encoding.ASCII.GetBytes(strText);
        }

        /// <summary>
        /// Tag (1 or 2 bytes), length (one byte below 0x80, else 81 xx or 82 xx xx), value. DG2's
        /// templates are long enough that their lengths take the 82 form the photo dialog reads.
        /// </summary>
        private static byte[] Tlv(int iTag, params byte[][] byValues)
        {
            byte[] byValue = byValues.SelectMany(b => b).ToArray();
            List<byte> lstTlv = new List<byte>();
            if (iTag > 0xFF) lstTlv.Add((byte)(iTag >> 8));
            lstTlv.Add((byte)iTag);
            if (byValue.Length > 0xFF) lstTlv.AddRange(new byte[] { 0x82, (byte)(byValue.Length >> 8), (byte)byValue.Length });
            else if (byValue.Length > 0x7F) lstTlv.AddRange(new byte[] { 0x81, (byte)byValue.Length });
            else lstTlv.Add((byte)byValue.Length);
            lstTlv.AddRange(byValue);
            return lstTlv.ToArray();
        }
    }
}
