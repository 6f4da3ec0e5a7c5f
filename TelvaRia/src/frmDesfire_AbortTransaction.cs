/*
 * Panel with no input rows. SendCommand asks the SDK for Abort Transaction on the card, so the
 * selected application's uncommitted backup, value and record file changes are dropped.
 */
namespace TelvaRia
{
    public class frmDesfire_AbortTransaction : frmCommandPanel
    {
        public frmDesfire_AbortTransaction()
            : base("ISO14443A → Mifare Desfire EV1 → Abort Transaction", "Abort Transaction is the Mifare Desfire standard command: the changes to the selected application's backup, value and record files since the last Commit or Abort Transaction are dropped.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_AbortTransaction();
        }
    }
}
