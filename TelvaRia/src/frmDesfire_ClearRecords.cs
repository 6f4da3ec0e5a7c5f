/*
 * Panel that sends Clear Record File for the file number in its one row. The card empties that
 * record file at Commit Transaction.
 */
namespace TelvaRia
{
    public class frmDesfire_ClearRecords : frmDesfireFilePanel
    {
        public frmDesfire_ClearRecords()
            : base("ISO14443A → Mifare Desfire EV1 → Clear Record File", "Clear Record File is the Mifare Desfire standard command: it empties a record file at Commit Transaction.The detail reference the Mifare Desfire standard document.")
        {
            AddFileNo();
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_ClearRecordFile((int)nmFileNo.Value);
        }
    }
}
