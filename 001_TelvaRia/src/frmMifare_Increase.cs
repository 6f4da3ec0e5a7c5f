namespace TelvaRia
{
    public class frmMifare_Increase : frmCommandPanel
    {
        public frmMifare_Increase()
            : base("ISO14443A → Mifare Classic → Increase", "")
        {
        }
    }
}
