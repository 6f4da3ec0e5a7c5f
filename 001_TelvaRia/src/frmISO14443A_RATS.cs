namespace TelvaRia
{
    public class frmISO14443A_RATS : frmCommandPanel
    {
        public frmISO14443A_RATS()
            : base("ISO14443A → Standard → RATS", "")
        {
        }
    }
}
