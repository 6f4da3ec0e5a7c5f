namespace TelvaRia
{
    public class frmFactory_TestMP100 : frmCommandPanel
    {
        public frmFactory_TestMP100()
            : base("集佳工廠專用 → 測試MP100", "")
        {
        }
    }
}
