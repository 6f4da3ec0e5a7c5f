namespace TelvaRia
{
    public class frmGeneral_AutoPolling : frmCommandPanel
    {
        public frmGeneral_AutoPolling()
            : base("General → Auto Polling", "")
        {
        }
    }
}
