using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_SetMachineID : frmCommandPanel
    {
        private TextBox txtMachineID;

        public frmGeneral_SetMachineID()
            : base("General → Set Machine ID", "Set the reader's machine ID: 3 bytes, 6 hex digits.")
        {
            txtMachineID = AddRow("Machine ID", new TextBox { Size = new Size(80, 22), MaxLength = 6, Text = "000001" });
        }

        protected override void SendCommand()
        {
            // An input of the wrong length sends nothing.
            byte[] byID = HexToBytes(txtMachineID.Text);
            if (byID == null || byID.Length != 3) return;
            m_objSDK.General_SetMachineID(byID);
        }
    }
}
