namespace TelvaRia
{
    public class frmInnovision_WriteBlock : frmCommandPanel
    {
        public frmInnovision_WriteBlock()
            : base("ISO14443A → Innovision → Write Data", "")
        {
        }
    }
}
