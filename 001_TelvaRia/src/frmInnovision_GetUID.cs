namespace TelvaRia
{
    public class frmInnovision_GetUID : frmCommandPanel
    {
        public frmInnovision_GetUID()
            : base("ISO14443A → Innovision → Get UID", "")
        {
        }
    }
}
