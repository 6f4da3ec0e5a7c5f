/*
 * Command panel titled Peer To Peer (Initiator), with empty help text and no rows or overrides.
 */
namespace TelvaRia
{
    public class frmP2P_Initiator : frmCommandPanel
    {
        public frmP2P_Initiator()
            : base("ISO14443A → Special → Peer To Peer(Initiator)", "")
        {
        }
    }
}
