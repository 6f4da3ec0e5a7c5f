namespace TelvaRia
{
    public class frmNTag_ReadBlock : frmCommandPanel
    {
        public frmNTag_ReadBlock()
            : base("ISO14443A → NTag Series → Read Page", "")
        {
        }
    }
}
