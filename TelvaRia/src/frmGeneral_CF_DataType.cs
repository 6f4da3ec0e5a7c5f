using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_CF_DataType : frmCommandPanel
    {
        private ComboBox cboType = new ComboBox();

        public frmGeneral_CF_DataType()
            : base("General → Config Output Format → Data Type", "Choose how the reader writes a card's data: as hex digits or as one decimal number.")
        {
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboType.Items.AddRange(new object[] { "Hex", "Decimal" });
            cboType.Location = new Point(12, 51);
            cboType.Size = new Size(121, 22);
            cboType.SelectedIndex = 0;
            Controls.Add(cboType);
        }

        protected override void SendCommand()
        {
            m_objSDK.General_CF_DataType(cboType.SelectedIndex);
        }
    }
}
