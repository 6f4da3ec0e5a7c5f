/*
 * Reads one NTag page: SendCommand passes the chosen page number to the SDK, and ShowData prints
 * the reply bytes in hex after the Data: label.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmNTag_ReadBlock : frmCommandPanel
    {
        private NumericUpDown nmBlock;

        public frmNTag_ReadBlock()
            : base("ISO14443A → NTag Series → Read Page", "Follow the NTag standard command to get data by page. Each page has 4 bytes data. Pages 40 to 47 need an Ultralight C or EV1 authentication first.")
        {
            // The control's only limit is 0 to 255, so a page beyond the card's size is still
            // sent.
            nmBlock = AddRow("Page Number", new NumericUpDown { Maximum = 255, Size = new Size(94, 22) });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_NTag_ReadPage((uint)nmBlock.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("Data:", pRxBytes);
        }
    }
}
