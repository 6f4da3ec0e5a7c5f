namespace TelvaRia
{
    /// <summary>
    /// Takes no parameters; a quiet tag answers nothing until the next Get UID inventory.
    /// </summary>
    public class frmISO15693_StayQuiet : frmCommandPanel
    {
        public frmISO15693_StayQuiet()
            : base("ISO15693 → Standard → Stay Quiet", "Follow the ISO15693 standard command to put the tag in the quiet state. It answers no command until the next Get UID.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO15693_StayQuiet();
        }
    }
}
