namespace TelvaRia
{
    public class frmInnovision_ReadBlock : frmCommandPanel
    {
        public frmInnovision_ReadBlock()
            : base("ISO14443A → Innovision → Read Data", "")
        {
        }
    }
}
