/*
 * Sends a 4-byte APDU with no data that locks read or write access to the SRTAG's NDEF file, then
 * reports the reply through CardStatusWord.IsOK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmSRTAG_Lock : frmCommandPanel
    {
        private ComboBox cboAccess;

        public frmSRTAG_Lock()
            : base("ISO14443A → SRTAG → NDEF → Lock", "Lock reading or writing of the NDEF file: from then on it asks for that password. Authentication with the write password first.")
        {
            cboAccess = AddRow("Access", new ComboBox { Size = new Size(140, 22), DropDownStyle = ComboBoxStyle.DropDownList });
            cboAccess.Items.AddRange(new object[] { "Read", "Write" });
            cboAccess.SelectedIndex = 1;
        }

        protected override void SendCommand()
        {
            // INS 0x28 is ISO 7816-4 ENABLE VERIFICATION REQUIREMENT; P2 is 1 for Read and 2 for
            // Write.
            m_objSDK.ISO14443A_APDU(new byte[] { 0x00, 0x28, 0x00, (byte)(cboAccess.SelectedIndex + 1) });
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            CardStatusWord.IsOK(pRxBytes, ref m_strResponse, "Response Fail", "Error Code:");
        }
    }
}
