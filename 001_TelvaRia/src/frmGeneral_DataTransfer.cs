using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_DataTransfer : frmCommandPanel
    {
        private TextBox txtData = new TextBox();

        public frmGeneral_DataTransfer()
            : base("General → Data Transfer", "Hand the reader data (1 to 10 bytes in hex) to put out on its output interface as it puts out a card's data, in the configured output format; the reply shows what it put out.")
        {
            Controls.Add(new Label { Text = "Data", Location = new Point(12, 54), AutoSize = true });
            txtData.Location = new Point(109, 51);
            txtData.Size = new Size(180, 22);
            txtData.MaxLength = 20;
            txtData.Text = "0A1B2C3D";
            Controls.Add(txtData);
        }

        protected override void SendCommand()
        {
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null) return;
            m_objSDK.General_DataTransfer(byData);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            string strOutput = "";
            for (int i = 6; i < pRxBytes.Length - 1; i++) strOutput += pRxBytes[i].ToString("X2");
            m_strResponse += "Output:" + strOutput + Environment.NewLine;
        }
    }
}
