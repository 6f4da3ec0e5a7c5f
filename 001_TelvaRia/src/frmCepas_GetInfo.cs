namespace TelvaRia
{
    public class frmCepas_GetInfo : frmCommandPanel
    {
        public frmCepas_GetInfo()
            : base("ISO14443B → Cepas → Get Information", "")
        {
        }
    }
}
