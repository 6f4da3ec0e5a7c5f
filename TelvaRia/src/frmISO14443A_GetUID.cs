namespace TelvaRia
{
    public class frmISO14443A_GetUID : frmCommandPanel
    {
        public frmISO14443A_GetUID()
            : base("ISO14443A → Standard → Get UID", "Follow the ISO14443A standard command to get card UID. A halted or deselected card answers again after Get UID.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_GetUID();
        }

        /// <summary>
        /// The UID is listed in hex under "UID:"; ShowHex decides which bytes of the reply it
        /// shows.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("UID:", pRxBytes);
        }
    }
}
