namespace TelvaRia
{
    public class frmGeneral_SetMachineID : frmCommandPanel
    {
        public frmGeneral_SetMachineID()
            : base("General → Set Machine ID", "")
        {
        }
    }
}
