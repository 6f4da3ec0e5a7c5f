/*
 * Panel for Create Linear Record File. Its protected constructor builds the access, file number,
 * record size and record count rows, so the cyclic record panel can reuse them with its own texts.
 */
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_CreateLinearRecordFile : frmDesfireFilePanel
    {
        /// <summary>
        /// Protected so the cyclic record panel's SendCommand can read them.
        /// </summary>
        protected NumericUpDown nmRecordSize, nmMaxRecords;

        public frmDesfire_CreateLinearRecordFile()
            : this("ISO14443A → Mifare Desfire EV1 → Create Linear Record File", "Create Linear Record File is the Mifare Desfire standard command: file No. 0-31, access rights key No. 0-13, record size in bytes and the most records; a full file takes no more records until it is cleared.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected frmDesfire_CreateLinearRecordFile(string strCommand, string strInformation)
            : base(strCommand, strInformation)
        {
            AddAccessRows();
            AddFileNo();
            // Both spinners stop at 16777215 (0xFFFFFF), the largest number three bytes hold.
            nmRecordSize = AddRow("Record Size(Byte)", Spinner(1, 16777215));
            nmMaxRecords = AddRow("Max Records", Spinner(1, 16777215));
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_CreateLinearRecordFile((int)nmFileNo.Value, (int)nmRead.Value, (int)nmWrite.Value, (int)nmReadWrite.Value, (int)nmChange.Value, (int)nmRecordSize.Value, (int)nmMaxRecords.Value);
        }
    }
}
