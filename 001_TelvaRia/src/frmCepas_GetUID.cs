namespace TelvaRia
{
    public class frmCepas_GetUID : frmCommandPanel
    {
        public frmCepas_GetUID()
            : base("ISO14443B → Cepas → Get UID", "")
        {
        }
    }
}
