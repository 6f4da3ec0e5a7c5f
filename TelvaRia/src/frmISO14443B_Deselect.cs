using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmISO14443B_Deselect : frmCommandPanel
    {
        public frmISO14443B_Deselect()
            : base("ISO14443B → Standard → Deselect", "Deselect the ISO14443B card: it answers no more commands until the next Get UID.")
        {
            // The label fills the parameter area to show that no input is needed.
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        protected override void SendCommand()
        {
            m_objSDK.ISO14443B_Deselect();
        }
    }
}
