namespace TelvaRia
{
    /// <summary>
    /// Takes no parameters; a halted card answers again only after the next Get UID.
    /// </summary>
    public class frmISO14443A_Halt : frmCommandPanel
    {
        public frmISO14443A_Halt()
            : base("ISO14443A → Standard → Halt", "Follow the ISO14443A standard command to halt the card. It answers no other command until the next Get UID.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_Halt();
        }
    }
}
