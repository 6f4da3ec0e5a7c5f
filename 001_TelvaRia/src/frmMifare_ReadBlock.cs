namespace TelvaRia
{
    public class frmMifare_ReadBlock : frmCommandPanel
    {
        public frmMifare_ReadBlock()
            : base("ISO14443A → Mifare Classic → Read Block", "")
        {
        }
    }
}
