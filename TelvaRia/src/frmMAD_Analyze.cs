namespace TelvaRia
{
    /// <summary>
    /// This panel has its title and an empty information text, and adds no fields.
    /// </summary>
    public class frmMAD_Analyze : frmCommandPanel
    {
        public frmMAD_Analyze()
            : base("ISO14443A → Mifare Classic → MAD → Analyze", "")
        {
        }
    }
}
