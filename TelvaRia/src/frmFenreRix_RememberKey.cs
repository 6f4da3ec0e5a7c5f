namespace TelvaRia
{
    public class frmFenreRix_RememberKey : frmCommandPanel
    {
        public frmFenreRix_RememberKey()
            : base("lorrania → Remember Key", "")
        {
        }
    }
}
