namespace TelvaRia
{
    public class frmISO14443A_Special_PayWave : frmCommandPanel
    {
        public frmISO14443A_Special_PayWave()
            : base("ISO14443A → Special → Pay Wave/Pass", "")
        {
        }
    }
}
