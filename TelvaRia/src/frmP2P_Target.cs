/*
 * Command panel titled Peer To Peer (Target), with empty help text and no rows or overrides.
 */
namespace TelvaRia
{
    public class frmP2P_Target : frmCommandPanel
    {
        public frmP2P_Target()
            : base("ISO14443A → Special → Peer To Peer(Target)", "")
        {
        }
    }
}
