/*
 * Panel for Create Standard Data File. It sends the shared access and file number rows, a file
 * size and the communication mode to the SDK in one call.
 */
namespace TelvaRia
{
    public class frmDesfire_CreateStandardDataFile : frmDesfireFilePanel
    {
        private System.Windows.Forms.NumericUpDown nmFileSize;

        public frmDesfire_CreateStandardDataFile()
            : base("ISO14443A → Mifare Desfire EV1 → Create Standard Data File", "Create Standard Data File is the Mifare Desfire standard command: file No. 0-31, access rights key No. 0-13, size in bytes, communication mode. Written data counts at once.The detail reference the Mifare Desfire standard document.")
        {
            AddAccessRows();
            AddFileNo();
            // Size runs from 0 to 16777215 (0xFFFFFF), the largest three-byte number.
            nmFileSize = AddRow("File Size(Byte)", Spinner(0, 16777215));
            // The mode row has to exist before SendCommand reads Mode.
            AddModeRow();
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_CreateStandardDataFile((int)nmFileNo.Value, (int)nmRead.Value, (int)nmWrite.Value, (int)nmReadWrite.Value, (int)nmChange.Value, (int)nmFileSize.Value, Mode);
        }
    }
}
