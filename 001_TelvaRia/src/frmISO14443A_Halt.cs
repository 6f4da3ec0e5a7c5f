namespace TelvaRia
{
    public class frmISO14443A_Halt : frmCommandPanel
    {
        public frmISO14443A_Halt()
            : base("ISO14443A → Standard → Halt", "")
        {
        }
    }
}
