namespace TelvaRia
{
    public class frmNTag_WriteBlock : frmCommandPanel
    {
        public frmNTag_WriteBlock()
            : base("ISO14443A → NTag Series → Write Page", "")
        {
        }
    }
}
