using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// Panel for Create Value File. It sends the access rights, file number, lower and upper
    /// limits, initial value and Limited Credit flag to the SDK in one call.
    /// </summary>
    public class frmDesfire_CreateValueFile : frmDesfireFilePanel
    {
        private NumericUpDown nmLowerLimit, nmUpperLimit, nmValue;
        private CheckBox chkLimitedCredit;

        public frmDesfire_CreateValueFile()
            : base("ISO14443A → Mifare Desfire EV1 → Create Value File", "Create Value File is the Mifare Desfire standard command: file No. 0-31, access rights key No. 0-13, lower and upper limit, the value between them, and whether Limited Credit may give back what the last Debit took.The detail reference the Mifare Desfire standard document.")
        {
            AddAccessRows();
            AddFileNo();
            // These three spinners span the whole int range and are 110 pixels wide, so the casts
            // in SendCommand never overflow.
            nmLowerLimit = AddRow("Lower Limit", Spinner(int.MinValue, int.MaxValue, 110));
            nmUpperLimit = AddRow("Upper Limit", Spinner(int.MinValue, int.MaxValue, 110));
            nmValue = AddRow("Value", Spinner(int.MinValue, int.MaxValue, 110));
            chkLimitedCredit = AddRow("Limited Credit", new CheckBox { Size = new Size(20, 22) });
        }

        protected override void SendCommand()
        {
            // The limits and the value go to the SDK as entered, and the checkbox state becomes
            // the Limited Credit flag.
            m_objSDK.Desfire_CreateValueFile((int)nmFileNo.Value, (int)nmRead.Value, (int)nmWrite.Value, (int)nmReadWrite.Value, (int)nmChange.Value,
                (int)nmLowerLimit.Value, (int)nmUpperLimit.Value, (int)nmValue.Value, chkLimitedCredit.Checked);
        }
    }
}
