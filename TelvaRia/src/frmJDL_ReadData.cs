using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmJDL_ReadData : frmCommandPanel
    {
        public frmJDL_ReadData()
            : base("ISO14443B → Japan Driver License → Read Data", "Read the driver license's data (after Authenticate with PIN1) and show its items in the License Information window.")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_JDL_ReadData();
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            string strData = "";
            // Byte 2 of the reply is 3 more than the data length, and the data starts at offset 6.
            // Example: 0x13 gives 16 data bytes.
            for (int i = 0; i < pRxBytes[2] - 3; i++)
                strData += pRxBytes[i + 6].ToString("X2");
            m_strResponse += "Data:" + strData + Environment.NewLine;
            // The text box is updated before the modal dialog opens, so the data is visible while
            // the dialog is open.
            m_txtResponse.Text = m_strResponse;

            // The dialog reads the items from the hex text when it loads.
            frmJDL_Info frmInfo = new frmJDL_Info();
            frmInfo.g_strRawData = strData;
            frmInfo.ShowDialog(this);
        }
    }
}
