/*
 * Panel that reuses the Credit panel's file number and amount rows and sends them as Limited
 * Credit. That command works only on value files created with Limited Credit enabled.
 */
namespace TelvaRia
{
    public class frmDesfire_LimitCredit : frmDesfire_Credit
    {
        public frmDesfire_LimitCredit()
            : base("ISO14443A → Mifare Desfire EV1 → Limited Credit", "Limited Credit is the Mifare Desfire standard command: on a value file made with Limited Credit, it gives back at most what the last committed Debit took, once, with write access.The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_LimitedCredit((int)nmFileNo.Value, (int)nmAmount.Value);
        }
    }
}
