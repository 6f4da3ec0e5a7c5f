namespace TelvaRia
{
    public class frmISO14443A_Deselect : frmCommandPanel
    {
        public frmISO14443A_Deselect()
            : base("ISO14443A → Standard → Deselect", "")
        {
        }
    }
}
