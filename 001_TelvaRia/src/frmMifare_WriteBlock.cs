namespace TelvaRia
{
    public class frmMifare_WriteBlock : frmCommandPanel
    {
        public frmMifare_WriteBlock()
            : base("ISO14443A → Mifare Classic → Write Block", "")
        {
        }
    }
}
