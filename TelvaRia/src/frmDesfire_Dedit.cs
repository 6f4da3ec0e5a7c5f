/*
 * Panel that reuses the Credit panel's file number and amount rows and sends them as
 * Desfire_Debit. The card subtracts the amount at Commit Transaction.
 */
namespace TelvaRia
{
    public class frmDesfire_Dedit : frmDesfire_Credit
    {
        public frmDesfire_Dedit()
            : base("ISO14443A → Mifare Desfire EV1 → Debit", "Debit is the Mifare Desfire standard command: it takes the amount from a value file, down to its lower limit, at Commit Transaction.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_Debit((int)nmFileNo.Value, (int)nmAmount.Value);
        }
    }
}
