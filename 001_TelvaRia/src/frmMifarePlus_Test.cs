namespace TelvaRia
{
    public class frmMifarePlus_Test : frmCommandPanel
    {
        public frmMifarePlus_Test()
            : base("ISO14443A → Mifare Plus → Test", "")
        {
        }
    }
}
