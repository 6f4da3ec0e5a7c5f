using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_WriteData : frmDesfireFilePanel
    {
        protected NumericUpDown nmOffset;
        protected TextBox txtData;

        public frmDesfire_WriteData()
            : this("ISO14443A → Mifare Desfire EV1 → Write Data", "Write Data is the Mifare Desfire standard command: it writes the data, in hex, into a standard or backup data file from the offset; a backup file keeps it only at Commit Transaction.The detail reference the Mifare Desfire standard document.")
        {
        }

        /// <summary>
        /// This protected constructor lets frmDesfire_WriteRecord reuse the file number, offset and
        /// data rows under its own title and description.
        /// </summary>
        protected frmDesfire_WriteData(string strCommand, string strInformation)
            : base(strCommand, strInformation)
        {
            AddFileNo();
            nmOffset = AddRow("Offset", Spinner(0, 16777215));
            // MaxLength 480 hex digits caps the data at 240 bytes.
            txtData = AddRow("Data", new TextBox { Size = new Size(380, 22), MaxLength = 480 });
        }

        protected override void SendCommand()
        {
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null) return;
            m_objSDK.Desfire_WriteData((int)nmFileNo.Value, (int)nmOffset.Value, byData);
        }
    }
}
