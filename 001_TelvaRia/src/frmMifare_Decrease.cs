namespace TelvaRia
{
    public class frmMifare_Decrease : frmCommandPanel
    {
        public frmMifare_Decrease()
            : base("ISO14443A → Mifare Classic → Decrease", "")
        {
        }
    }
}
