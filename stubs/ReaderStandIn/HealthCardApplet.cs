// Part of the reader stand-in (see Program.cs): the National Health IC Card application on the
// contact card; its basic data (card number, name, ID number, birthday, sex, issue date).
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ReaderStandIn
{
    class HealthCardApplet : Applet
    {
        private byte[] m_byAID = { 0xD1, 0x58, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x11 };
        private string m_strCardNumber = "000012345678";
        private string m_strName = "王小明";
        private string m_strID = "A123456789";
        // Dates are yyyMMdd in the ROC calendar.
        private string m_strBirthday = "0650512";
        private string m_strSex = "M";
        private string m_strIssueDate = "1120301";

        public override byte[] Select(byte[] byAID)
        {
            return byAID.SequenceEqual(m_byAID) ? Reader.SW_OK : null;
        }

        /// <summary>
        /// GET DATA (INS CA) gives the 57 bytes of basic data: the name is Big5, 20 bytes padded
        /// with zeros, the rest ASCII.
        /// </summary>
        public override byte[] Process(byte[] byAPDU)
        {
            if (byAPDU.Length < 4 || byAPDU[1] != 0xCA) return Reader.SW_INS_NOT_SUPPORTED;
            List<byte> lstData = new List<byte>(Encoding.ASCII.GetBytes(m_strCardNumber));
            byte[] byName = new byte[20];
            Encoding.GetEncoding(950).GetBytes(m_strName).CopyTo(byName, 0);
            lstData.AddRange(byName);
            lstData.AddRange(Encoding.ASCII.GetBytes(m_strID + m_strBirthday + m_strSex + m_strIssueDate));
            lstData.AddRange(Reader.SW_OK);
            return lstData.ToArray();
        }
    }
}
