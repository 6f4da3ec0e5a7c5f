namespace TelvaRia
{
    public class frmISO14443A_RATS : frmCommandPanel
    {
        public frmISO14443A_RATS()
            : base("ISO14443A → Standard → RATS", "Follow the ISO14443A standard command to request the card's answer to select (ATS).")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443A_RATS();
        }

        /// <summary>
        /// The card's answer to select is listed in hex under "ATS:".
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("ATS:", pRxBytes);
        }
    }
}
