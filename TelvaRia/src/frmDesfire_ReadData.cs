using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_ReadData : frmDesfireFilePanel
    {
        private NumericUpDown nmOffset, nmLength;

        public frmDesfire_ReadData()
            : base("ISO14443A → Mifare Desfire EV1 → Read Data", "Read Data is the Mifare Desfire standard command: it reads at most 252 bytes of a standard or backup data file from the offset; a backup file gives what was last committed.The detail reference the Mifare Desfire standard document.")
        {
            AddFileNo();
            // 16777215 is 0xFFFFFF, the largest three-byte offset.
            nmOffset = AddRow("Offset", Spinner(0, 16777215));
            // Length runs from 1 to 252, the most one Read Data gives back.
            nmLength = AddRow("Length", Spinner(1, 252));
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_ReadData((int)nmFileNo.Value, (int)nmOffset.Value, (int)nmLength.Value);
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("Data:", pRxBytes);
        }
    }
}
