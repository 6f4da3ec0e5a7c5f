namespace TelvaRia
{
    public class frmGeneral_RFPower : frmCommandPanel
    {
        public frmGeneral_RFPower()
            : base("General → RF Power", "")
        {
        }
    }
}
