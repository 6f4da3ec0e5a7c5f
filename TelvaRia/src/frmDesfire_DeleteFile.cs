/*
 * Panel that sends Delete File for the file number in its one row, deleting that file from the
 * selected application.
 */
namespace TelvaRia
{
    public class frmDesfire_DeleteFile : frmDesfireFilePanel
    {
        public frmDesfire_DeleteFile()
            : base("ISO14443A → Mifare Desfire EV1 → Delete File", "Delete File is the Mifare Desfire standard command: it deletes a file of the selected application.The detail reference the Mifare Desfire standard document.")
        {
            AddFileNo();
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_DeleteFile((int)nmFileNo.Value);
        }
    }
}
