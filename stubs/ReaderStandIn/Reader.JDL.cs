// Part of the reader stand-in (see Program.cs): the Japan driver licence card (ISO14443B): its two
// PINs, the licence's items (code, length, value; ended by FF) and the holder's photo (JPEG).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ReaderStandIn
{
    partial class Reader
    {
        private string m_strJDL_PIN1 = "1234", m_strJDL_PIN2 = "5678";
        private bool m_bJDL_PIN1 = false, m_bJDL_PIN2 = false;
        // Item code and value: names, addresses and the like in JIS X 0208 (two bytes a
        // character), dates as era digit and YYMMDD (3 Showa, 4 Heisei, 5 Reiwa), numbers in ASCII.
        private List<Tuple<byte, byte[]>> m_lstJDL_Item = new List<Tuple<byte, byte[]>>
        {
            Tuple.Create((byte)0x11, Encoding.ASCII.GetBytes("002")),
            Tuple.Create((byte)0x12, Jis("山田太郎")),
            Tuple.Create((byte)0x16, Encoding.ASCII.GetBytes("3550412")),
            Tuple.Create((byte)0x17, Jis("東京都千代田区霞が関２丁目１番２号")),
            Tuple.Create((byte)0x18, Encoding.ASCII.GetBytes("4280610")),
            Tuple.Create((byte)0x19, Encoding.ASCII.GetBytes("12345")),
            Tuple.Create((byte)0x1A, Jis("優良")),
            Tuple.Create((byte)0x1B, Encoding.ASCII.GetBytes("5080712")),
            Tuple.Create((byte)0x1C, Jis("眼鏡等")),
            Tuple.Create((byte)0x20, Jis("東京都公安委員会")),
            Tuple.Create((byte)0x21, Encoding.ASCII.GetBytes("301234567890")),
            Tuple.Create((byte)0x23, Encoding.ASCII.GetBytes("4120301")),
            Tuple.Create((byte)0x26, Encoding.ASCII.GetBytes("4120301")),
        };
        private byte[] m_byJDL_Photo;

        private void AddJDL()
        {
            m_byJDL_Photo = FaceJpeg(96, 120);
            m_dicCommand[0x0210] = (d, r) => JDL_Auth(d, m_strJDL_PIN1, ref m_bJDL_PIN1);
            m_dicCommand[0x0211] = (d, r) => JDL_Auth(d, m_strJDL_PIN2, ref m_bJDL_PIN2);
            m_dicCommand[0x0212] = JDL_ReadData;
            m_dicCommand[0x0213] = JDL_ReadPhoto;
        }

        /// <summary>A wrong PIN fails and takes back what that PIN had opened.</summary>
        private byte JDL_Auth(byte[] byPIN, string strPIN, ref bool bOpened)
        {
            if (!m_bActive_B) return NO_CARD;
            bOpened = Encoding.ASCII.GetString(byPIN) == strPIN;
            return bOpened ? OK : AUTHENTICATION_FAIL;
        }

        private byte JDL_ReadData(byte[] byData, List<byte> lstReply)
        {
            if (!m_bActive_B) return NO_CARD;
            if (!m_bJDL_PIN1) return AUTHENTICATION_FAIL;
            foreach (Tuple<byte, byte[]> objItem in m_lstJDL_Item)
            {
                lstReply.Add(objItem.Item1);
                lstReply.Add((byte)objItem.Item2.Length);
                lstReply.AddRange(objItem.Item2);
            }
            lstReply.Add(0xFF);
            return OK;
        }

        /// <summary>Up to 240 bytes of the photo from the offset (2 bytes, high first) on.</summary>
        private byte JDL_ReadPhoto(byte[] byData, List<byte> lstReply)
        {
            if (!m_bActive_B) return NO_CARD;
            if (byData.Length != 2) return PARAMETER_ERROR;
            if (!m_bJDL_PIN1 || !m_bJDL_PIN2) return AUTHENTICATION_FAIL;
            int iOffset = (byData[0] << 8) | byData[1];
            if (iOffset > m_byJDL_Photo.Length) return OUT_OF_RANGE;
            lstReply.AddRange(m_byJDL_Photo.Skip(iOffset).Take(240));
            return OK;
        }

        /// <summary>The text's JIS X 0208 bytes: ISO-2022-JP without its escape sequences.</summary>
        private static byte[] Jis(string strText)
        {
            byte[] byCoded = Encoding.GetEncoding(50221).GetBytes(strText);
            return byCoded.Skip(3).Take(byCoded.Length - 6).ToArray();
        }
    }
}
