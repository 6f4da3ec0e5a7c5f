/*
 * Panel with no input rows. SendCommand asks the SDK for Commit Transaction, so the selected
 * application's pending backup, value and record file changes take effect.
 */
namespace TelvaRia
{
    public class frmDesfire_CommitTransaction : frmCommandPanel
    {
        public frmDesfire_CommitTransaction()
            : base("ISO14443A → Mifare Desfire EV1 → Commit Transaction", "Commit Transaction is the Mifare Desfire standard command: the changes to the selected application's backup, value and record files since the last Commit or Abort Transaction take effect.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_CommitTransaction();
        }
    }
}
