/*
 * Panel for Credit and base of the Debit and Limited Credit panels. Its protected constructor
 * builds the file number and amount rows they share, and each panel overrides SendCommand with its
 * own call.
 */
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmDesfire_Credit : frmDesfireFilePanel
    {
        protected NumericUpDown nmAmount;

        public frmDesfire_Credit()
            : this("ISO14443A → Mifare Desfire EV1 → Credit", "Credit is the Mifare Desfire standard command: it adds the amount to a value file, up to its upper limit, at Commit Transaction.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected frmDesfire_Credit(string strCommand, string strInformation)
            : base(strCommand, strInformation)
        {
            AddFileNo();
            // Amount runs from 0 to int.MaxValue, so the cast to int always fits.
            nmAmount = AddRow("Amount", Spinner(0, int.MaxValue, 110));
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_Credit((int)nmFileNo.Value, (int)nmAmount.Value);
        }
    }
}
