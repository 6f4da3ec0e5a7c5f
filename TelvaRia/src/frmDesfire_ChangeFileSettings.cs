/*
 * Panel that sends Change File Settings with the file number, the four access rights and the
 * communication mode, all taken from the shared file panel rows.
 */
namespace TelvaRia
{
    public class frmDesfire_ChangeFileSettings : frmDesfireFilePanel
    {
        public frmDesfire_ChangeFileSettings()
            : base("ISO14443A → Mifare Desfire EV1 → Change File Settings", "Change File Settings is the Mifare Desfire standard command: it sets a file's access rights (key No. 0-13) and communication mode, with the key of its change access.The detail reference the Mifare Desfire standard document.")
        {
            AddAccessRows();
            AddFileNo();
            // AddModeRow has to run before SendCommand reads Mode, because Mode reads cbMode.
            AddModeRow();
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_ChangeFileSettings((int)nmFileNo.Value, (int)nmRead.Value, (int)nmWrite.Value, (int)nmReadWrite.Value, (int)nmChange.Value, Mode);
        }
    }
}
