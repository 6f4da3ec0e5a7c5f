using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// Help → About: the program's name and version.
    /// </summary>
    public class frmAbout : frmInformation
    {
        public frmAbout()
        {
            g_strCommandName = "TelvaRia " + Application.ProductVersion;
            g_strContent = "Command tool for the multi-protocol RFID card reader.";
            Text = "About";
        }
    }
}
