namespace TelvaRia
{
    public class frmDesfire_Credit : frmCommandPanel
    {
        public frmDesfire_Credit()
            : base("ISO14443A → Mifare Desfire EV1 → Data Manipulation → Credit", "")
        {
        }
    }
}
