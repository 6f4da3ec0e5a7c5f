namespace TelvaRia
{
    /// <summary>
    /// Takes no parameters; after a deselect the card answers nothing until Get UID runs again.
    /// </summary>
    public class frmISO14443A_Deselect : frmCommandPanel
    {
        public frmISO14443A_Deselect()
            : base("ISO14443A → Standard → Deselect", "Follow the ISO14443-4 command to deselect the card. It answers no other command until the next Get UID.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_Deselect();
        }
    }
}
