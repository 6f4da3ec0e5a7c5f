namespace TelvaRia
{
    public class frmISO14443A_GetUID : frmCommandPanel
    {
        public frmISO14443A_GetUID()
            : base("ISO14443A → Standard → Get UID", "")
        {
        }
    }
}
