namespace TelvaRia
{
    public class frmISO14443B_Deselect : frmCommandPanel
    {
        public frmISO14443B_Deselect()
            : base("ISO14443B → Standard → Deselect", "Deselect the ISO14443B card: it answers no more commands until the next Get UID.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_Deselect();
        }
    }
}
