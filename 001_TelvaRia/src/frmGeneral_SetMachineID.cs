using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmGeneral_SetMachineID : frmCommandPanel
    {
        private TextBox txtMachineID = new TextBox();

        public frmGeneral_SetMachineID()
            : base("General → Set Machine ID", "Set the reader's machine ID: 3 bytes, 6 hex digits.")
        {
            Controls.Add(new Label { Text = "Machine ID", Location = new Point(12, 54), AutoSize = true });
            txtMachineID.Location = new Point(109, 51);
            txtMachineID.Size = new Size(80, 22);
            txtMachineID.MaxLength = 6;
            txtMachineID.Text = "000001";
            Controls.Add(txtMachineID);
        }

        protected override void SendCommand()
        {
            // As the siblings: an input of the wrong length sends nothing.
            byte[] byID = HexToBytes(txtMachineID.Text);
            if (byID == null || byID.Length != 3) return;
            m_objSDK.General_SetMachineID(byID);
        }
    }
}
