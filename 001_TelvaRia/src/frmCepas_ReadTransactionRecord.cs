namespace TelvaRia
{
    public class frmCepas_ReadTransactionRecord : frmCommandPanel
    {
        public frmCepas_ReadTransactionRecord()
            : base("ISO14443B → Cepas → Get Transaction Record", "")
        {
        }
    }
}
