namespace TelvaRia
{
    public class frmGeneral_OutputInterface : frmCommandPanel
    {
        public frmGeneral_OutputInterface()
            : base("General → Output Interface", "")
        {
        }
    }
}
