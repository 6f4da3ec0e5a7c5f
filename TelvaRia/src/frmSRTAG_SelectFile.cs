/*
 * Selects a file of the SRTAG's NDEF application by a 2-byte ID and reports the reply through
 * CardStatusWord.IsOK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRTAG_SelectFile : frmCommandPanel
    {
        private TextBox txtFileID;

        public frmSRTAG_SelectFile()
            : base("ISO14443A → SRTAG → Select File", "Select a file of the SRTAG's NDEF application by its ID (4 hex digits): E103 the capability container, 0001 the NDEF file. Active Card first.")
        {
            txtFileID = AddRow("File ID", new TextBox { Size = new Size(60, 22), MaxLength = 4, Text = "E103" });
        }

        protected override void SendCommand()
        {
            byte[] byFileID = HexToBytes(txtFileID.Text);
            if (byFileID == null || byFileID.Length != 2) return;
            // SELECT by file identifier (P1 00), with P2 0C asking for no response data and Lc 2;
            // E103 goes as E1 03.
            m_objSDK.ISO14443A_APDU(new byte[] { 0x00, 0xA4, 0x00, 0x0C, 0x02, byFileID[0], byFileID[1] });
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            CardStatusWord.IsOK(pRxBytes, ref m_strResponse, "Response Fail", "Error Code:");
        }
    }
}
