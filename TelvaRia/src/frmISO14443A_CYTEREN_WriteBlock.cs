using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO14443A_CYTEREN_WriteBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;
        private TextBox txtData;

        public frmISO14443A_CYTEREN_WriteBlock()
            : base("ISO14443A → CYTEREN → Write Data", "Write a block (16 bytes, 32 hex digits) of the GIGA-TMS card. Get UID selects the card first.")
        {
            nmBlock = AddRow("Block Number", new NumericUpDown { Size = new Size(80, 22), Maximum = 255, TextAlign = HorizontalAlignment.Right });
            txtData = AddRow("Data", new TextBox { Size = new Size(250, 22), MaxLength = 32, Text = "00112233445566778899AABBCCDDEEFF" });
            Controls.Add(new Label { Text = "(16 Bytes)", Location = new Point(365, 84), AutoSize = true });
        }

        protected override void SendCommand()
        {
            // Like Set Rental Code, data of the wrong length sends nothing.
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null || byData.Length != 16) return;
            byte[] byCommand = new byte[18];
            byCommand[0] = 0x03;
            byCommand[1] = (byte)nmBlock.Value;
            byData.CopyTo(byCommand, 2);
            m_objSDK.ISO14443A_APDU(byCommand);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            CardStatusWord.IsOK(pRxBytes, ref m_strResponse, "Response Error", "Code:");
        }
    }
}
