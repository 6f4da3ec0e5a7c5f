/*
 * Panel for setting the bytes the reader puts out before each card's data: SendCommand, called
 * through the base panel, turns the box's hex text into bytes and passes them to
 * General_CF_Preamble, with an empty box giving a zero-length array.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_CF_Preamble : frmCommandPanel
    {
        private TextBox txtPreamble;

        public frmGeneral_CF_Preamble()
            : base("General → Config Output Format → Preamble", "Set the bytes the reader puts out before a card's data, in hex (at most 4 bytes; empty for none).")
        {
            txtPreamble = AddRow("Preamble", new TextBox { Size = new Size(80, 22) });
        }

        protected override void SendCommand()
        {
            // Empty sets no preamble; other text must be whole hex bytes, or nothing is sent.
            byte[] byData = txtPreamble.Text == "" ? new byte[0] : HexToBytes(txtPreamble.Text);
            if (byData == null) return;
            m_objSDK.General_CF_Preamble(byData);
        }
    }
}
