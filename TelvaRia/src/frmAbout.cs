namespace TelvaRia
{
    /// <summary>
    /// Help → About: the program's name.
    /// </summary>
    public class frmAbout : frmInformation
    {
        public frmAbout()
        {
            g_strCommandName = "TelvaRia";
            g_strContent = "Command tool for the multi-protocol RFID card reader.";
            Text = "About";
        }
    }
}
