// Part of the reader stand-in (see Program.cs): the Taiwan debit card application on the contact
// card; record 1 of SFI 1 holds the issuing bank's code and the account number.
using System.Linq;
using System.Text;

namespace ReaderStandIn
{
    class DebitCardApplet : Applet
    {
        private byte[] m_byAID = { 0xA0, 0x00, 0x00, 0x01, 0x72, 0x95, 0x00, 0x01 };
        private string m_strBankCode = "812";
        private string m_strAccount = "0000201234567890";

        public override byte[] Select(byte[] byAID)
        {
            return byAID.SequenceEqual(m_byAID) ? Reader.SW_OK : null;
        }

        public override byte[] Process(byte[] byAPDU)
        {
            // READ RECORD: only record 1 of SFI 1 (P2 = 1 << 3 | 4) exists.
            if (byAPDU.Length < 4 || byAPDU[1] != 0xB2) return Reader.SW_INS_NOT_SUPPORTED;
            if (byAPDU[2] != 0x01 || byAPDU[3] != 0x0C) return new byte[] { 0x6A, 0x83 };
            return Encoding.ASCII.GetBytes(m_strBankCode + m_strAccount).Concat(Reader.SW_OK).ToArray();
        }
    }
}
