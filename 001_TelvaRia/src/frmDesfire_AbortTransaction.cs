namespace TelvaRia
{
    public class frmDesfire_AbortTransaction : frmCommandPanel
    {
        public frmDesfire_AbortTransaction()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Abort Transaction", "")
        {
        }
    }
}
