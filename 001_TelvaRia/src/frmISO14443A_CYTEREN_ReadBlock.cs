namespace TelvaRia
{
    public class frmISO14443A_CYTEREN_ReadBlock : frmCommandPanel
    {
        public frmISO14443A_CYTEREN_ReadBlock()
            : base("ISO14443A → CYTEREN → Read Data", "")
        {
        }
    }
}
