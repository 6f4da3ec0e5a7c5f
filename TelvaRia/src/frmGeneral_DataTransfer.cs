using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_DataTransfer : frmCommandPanel
    {
        private TextBox txtData;

        public frmGeneral_DataTransfer()
            : base("General → Data Transfer", "Hand the reader data (1 to 10 bytes in hex) to put out on its output interface as it puts out a card's data, in the configured output format; the reply shows what it put out.")
        {
            txtData = AddRow("Data", new TextBox { Size = new Size(180, 22), MaxLength = 20, Text = "0A1B2C3D" });
        }

        protected override void SendCommand()
        {
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null) return;
            m_objSDK.General_DataTransfer(byData);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("Output:", pRxBytes);
        }
    }
}
