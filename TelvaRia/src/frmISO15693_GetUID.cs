namespace TelvaRia
{
    public class frmISO15693_GetUID : frmCommandPanel
    {
        public frmISO15693_GetUID()
            : base("ISO15693 → Standard → Get UID", "Follow the ISO15693 standard inventory command to get the tag's UID (8 bytes). A tag that was told to stay quiet answers again after it.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO15693_GetUID();
        }

        /// <summary>
        /// The inventory answer is listed in hex. The information text gives the UID as 8 bytes.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            ShowHex("UID:", pRxBytes);
        }
    }
}
