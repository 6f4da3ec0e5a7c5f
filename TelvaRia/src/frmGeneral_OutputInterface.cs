using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_OutputInterface : frmCommandPanel
    {
        private ComboBox cboInterface = new ComboBox();

        public frmGeneral_OutputInterface()
            : base("General → Output Interface", "Choose the interface on which the reader puts out a card's data by itself.")
        {
            cboInterface.DropDownStyle = ComboBoxStyle.DropDownList;
            cboInterface.Items.AddRange(new object[] { "RS232", "USB HID", "USB Keyboard" });
            cboInterface.Location = new Point(12, 51);
            cboInterface.Size = new Size(121, 22);
            cboInterface.SelectedIndex = 0;
            Controls.Add(cboInterface);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_OutputInterface(cboInterface.SelectedIndex);
        }
    }
}
