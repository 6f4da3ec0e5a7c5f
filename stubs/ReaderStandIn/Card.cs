// Part of the reader stand-in (see Program.cs): the cards lying on the reader, as far as several
// command families share them: the ISO14443A card (Get UID, RATS), the ISO14443B card (Get UID,
// ATTRIB), the contact card (Get ATR), APDUs over the three interfaces, which go to the card
// application that the last SELECT by name chose, and the holder's face that the photo cards carry.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ReaderStandIn
{
    /// <summary>
    /// An application on the stand-in's cards. Select answers a SELECT by name with its reply (data
    /// and status word), or null when the AID is not its own; Process answers the APDUs after it.
    /// </summary>
    abstract class Applet
    {
        public abstract byte[] Select(byte[] byAID);
        public abstract byte[] Process(byte[] byAPDU);
    }

    partial class Reader
    {
        public static readonly byte[] SW_OK = { 0x90, 0x00 };
        public static readonly byte[] SW_FILE_NOT_FOUND = { 0x6A, 0x82 };
        public static readonly byte[] SW_INS_NOT_SUPPORTED = { 0x6D, 0x00 };

        private byte[] m_byUID_A = { 0x04, 0x5A, 0x3C, 0x12, 0x8B, 0x61, 0x80 };
        private byte[] m_byATS = { 0x06, 0x75, 0x77, 0x81, 0x02, 0x80 };
        private byte[] m_byPUPI = { 0x3A, 0x91, 0x5C, 0x07 };
        private byte[] m_byATR = { 0x3B, 0x68, 0x00, 0x00, 0x00, 0x73, 0xC8, 0x40, 0x12, 0x00, 0x90, 0x00 };
        // A card taken out of the active state (Halt, Deselect) answers nothing until the next Get
        // UID, which activates it again with no page authentication and no application selected.
        private bool m_bActive_A = true;
        private bool m_bActive_B = true;
        private List<Applet> m_lstApplet = new List<Applet>();
        private Applet m_objApplet = null;

        private void AddCards()
        {
            m_dicCommand[0x0101] = (d, r) => { m_bActive_A = true; m_bPagesAuthenticated = false; m_objApplet = null; r.AddRange(m_byUID_A); return OK; };
            m_dicCommand[0x0102] = (d, r) => { if (!m_bActive_A) return NO_CARD; r.AddRange(m_byATS); return OK; };
            m_dicCommand[0x0105] = (d, r) => m_bActive_A ? Apdu(d, r) : NO_CARD;
            m_dicCommand[0x0201] = (d, r) => { m_bActive_B = true; m_objApplet = null; r.AddRange(m_byPUPI); return OK; };
            m_dicCommand[0x0202] = (d, r) => m_bActive_B ? OK : NO_CARD;
            m_dicCommand[0x0205] = (d, r) => m_bActive_B ? Apdu(d, r) : NO_CARD;
            m_dicCommand[0x0401] = (d, r) => { r.AddRange(m_byATR); return OK; };
            m_dicCommand[0x0402] = Apdu;
            m_lstApplet.Add(new PaymentApplet());
            m_lstApplet.Add(new HealthCardApplet());
            m_lstApplet.Add(new DebitCardApplet());
            m_lstApplet.Add(new CyterenApplet());
            m_lstApplet.Add(new SrtagApplet());
            m_lstApplet.Add(new Thailand711Applet());
            AddEPassport();
        }

        /// <summary>
        /// The holder's face that the licence card and the passport chip carry: a small drawing,
        /// as a JPEG of the given size.
        /// </summary>
        public static byte[] FaceJpeg(int iWidth, int iHeight)
        {
            using (Bitmap bmpFace = new Bitmap(36, 48))
            using (Bitmap bmpSized = new Bitmap(iWidth, iHeight))
            using (MemoryStream stmImage = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmpFace))
                {
                    g.Clear(Color.LightSkyBlue);
                    g.FillRectangle(Brushes.SteelBlue, 4, 38, 28, 10);
                    g.FillEllipse(Brushes.SaddleBrown, 7, 3, 22, 16);
                    g.FillEllipse(Brushes.PeachPuff, 9, 8, 18, 26);
                    g.FillEllipse(Brushes.Black, 13, 17, 3, 3);
                    g.FillEllipse(Brushes.Black, 20, 17, 3, 3);
                    g.DrawArc(Pens.Brown, 14, 22, 8, 6, 20, 140);
                }
                using (Graphics g = Graphics.FromImage(bmpSized))
                    g.DrawImage(bmpFace, 0, 0, iWidth, iHeight);
                bmpSized.Save(stmImage, ImageFormat.Jpeg);
                return stmImage.ToArray();
            }
        }

        /// <summary>
        /// A SELECT by name (P1 = 04) chooses the application whose AID it names; any other APDU
        /// goes to the application chosen last.
        /// </summary>
        private byte Apdu(byte[] byAPDU, List<byte> lstReply)
        {
            if (byAPDU.Length == 0) return PARAMETER_ERROR;
            byte[] byAnswer = null;
            if (byAPDU.Length >= 5 && byAPDU[1] == 0xA4 && byAPDU[2] == 0x04)
            {
                byte[] byAID = new byte[Math.Min(byAPDU[4], byAPDU.Length - 5)];
                Array.Copy(byAPDU, 5, byAID, 0, byAID.Length);
                m_objApplet = null;
                foreach (Applet objApplet in m_lstApplet)
                    if ((byAnswer = objApplet.Select(byAID)) != null) { m_objApplet = objApplet; break; }
                if (byAnswer == null) byAnswer = SW_FILE_NOT_FOUND;
            }
            else byAnswer = m_objApplet == null ? SW_INS_NOT_SUPPORTED : m_objApplet.Process(byAPDU);
            lstReply.AddRange(byAnswer);
            return OK;
        }
    }
}
