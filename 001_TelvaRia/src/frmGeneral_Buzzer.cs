namespace TelvaRia
{
    public class frmGeneral_Buzzer : frmCommandPanel
    {
        public frmGeneral_Buzzer()
            : base("General → Buzzer", "")
        {
        }
    }
}
