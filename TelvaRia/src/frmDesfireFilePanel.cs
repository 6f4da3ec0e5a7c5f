using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// What the Desfire file panels share, laid out as Create Backup Data File: the four access
    /// rights (key numbers 0-13, 14 free, 15 never) on the panels that set them, the file number
    /// (0-255) and the communication mode of a standard data file.
    /// </summary>
    public class frmDesfireFilePanel : frmCommandPanel
    {
        protected NumericUpDown nmRead, nmWrite, nmReadWrite, nmChange, nmFileNo;
        protected ComboBox cbMode;

        protected frmDesfireFilePanel(string strCommand, string strInformation)
            : base(strCommand, strInformation)
        {
        }

        protected static NumericUpDown Spinner(decimal dMinimum, decimal dMaximum, int iWidth = 82)
        {
            return new NumericUpDown { Size = new Size(iWidth, 22), Minimum = dMinimum, Maximum = dMaximum, TextAlign = HorizontalAlignment.Right };
        }

        protected void AddAccessRows()
        {
            m_iInputLeft = 144;
            nmRead = AddRow("Read Access", Spinner(0, 15));
            nmWrite = AddRow("Write Access", Spinner(0, 15));
            nmReadWrite = AddRow("Read/Write Access", Spinner(0, 15));
            nmChange = AddRow("Change Access", Spinner(0, 15));
        }

        protected void AddFileNo()
        {
            nmFileNo = AddRow("File No.", Spinner(0, 255));
        }

        protected void AddModeRow()
        {
            cbMode = AddRow("Mode", new ComboBox { Size = new Size(140, 22), DropDownStyle = ComboBoxStyle.DropDownList, Items = { "Plain", "Plain+MACing", "Fully Enciphered" } });
            cbMode.SelectedIndex = 0;
        }

        /// <summary>
        /// The mode as the card numbers it: 0 plain, 1 plain with MAC, 3 fully enciphered.
        /// </summary>
        protected int Mode
        {
            get { return cbMode.SelectedIndex == 2 ? 3 : cbMode.SelectedIndex; }
        }
    }
}
