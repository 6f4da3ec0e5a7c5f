/*
 * Panel for Create Cyclic Record File. It reuses the linear record file panel's rows through that
 * panel's protected constructor and changes only the texts and the SDK call.
 */
namespace TelvaRia
{
    public class frmDesfire_CreateCyclicRecordFile : frmDesfire_CreateLinearRecordFile
    {
        public frmDesfire_CreateCyclicRecordFile()
            : base("ISO14443A → Mifare Desfire EV1 → Create Cyclic Record File", "Create Cyclic Record File is the Mifare Desfire standard command: file No. 0-31, access rights key No. 0-13, record size in bytes and the most records (at least 2, one kept free for writing); a full file drops its oldest record.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            // Same arguments in the same order as the linear panel, sent to
            // Desfire_CreateCyclicRecordFile instead.
            m_objSDK.Desfire_CreateCyclicRecordFile((int)nmFileNo.Value, (int)nmRead.Value, (int)nmWrite.Value, (int)nmReadWrite.Value, (int)nmChange.Value, (int)nmRecordSize.Value, (int)nmMaxRecords.Value);
        }
    }
}
