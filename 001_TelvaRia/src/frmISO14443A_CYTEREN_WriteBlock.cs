namespace TelvaRia
{
    public class frmISO14443A_CYTEREN_WriteBlock : frmCommandPanel
    {
        public frmISO14443A_CYTEREN_WriteBlock()
            : base("ISO14443A → CYTEREN → Write Data", "")
        {
        }
    }
}
