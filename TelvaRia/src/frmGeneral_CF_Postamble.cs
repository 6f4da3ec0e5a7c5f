/*
 * Panel for setting the bytes the reader puts out after each card's data: SendCommand, called
 * through the base panel, turns the box's hex text into bytes and passes them to
 * General_CF_Postamble, with an empty box giving a zero-length array.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_CF_Postamble : frmCommandPanel
    {
        private TextBox txtPostamble;

        public frmGeneral_CF_Postamble()
            : base("General → Config Output Format → Postamble", "Set the bytes the reader puts out after a card's data, in hex (at most 4 bytes; empty for none).")
        {
            txtPostamble = AddRow("Postamble", new TextBox { Size = new Size(80, 22) });
        }

        protected override void SendCommand()
        {
            // Empty sets no postamble; other text must be whole hex bytes, or nothing is sent.
            byte[] byData = txtPostamble.Text == "" ? new byte[0] : HexToBytes(txtPostamble.Text);
            if (byData == null) return;
            m_objSDK.General_CF_Postamble(byData);
        }
    }
}
