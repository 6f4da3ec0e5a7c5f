namespace TelvaRia
{
    /// <summary>
    /// Shows the firmware version text the reader answered to Firmware → Get Version.
    /// </summary>
    public class frmFirmwareVersion : frmInformation
    {
        public string g_strFirmware
        {
            get { return g_strContent; }
            set { g_strContent = value; }
        }

        public frmFirmwareVersion()
        {
            g_strCommandName = "Firmware Version";
            Text = "Firmware Version";
        }
    }
}
