namespace TelvaRia
{
    public class frmUltralightEV1_WriteBlock : frmCommandPanel
    {
        public frmUltralightEV1_WriteBlock()
            : base("ISO14443A → Mifare Ultralight EV1 → Write Page", "")
        {
        }
    }
}
