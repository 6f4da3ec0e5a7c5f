namespace TelvaRia
{
    public class frmEPassport_DG2 : frmCommandPanel
    {
        public frmEPassport_DG2()
            : base("ePassport → EF.DG2", "")
        {
        }
    }
}
