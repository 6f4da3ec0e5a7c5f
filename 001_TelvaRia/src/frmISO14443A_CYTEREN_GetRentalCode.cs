namespace TelvaRia
{
    public class frmISO14443A_CYTEREN_GetRentalCode : frmCommandPanel
    {
        public frmISO14443A_CYTEREN_GetRentalCode()
            : base("ISO14443A → CYTEREN → Get Rental Code", "")
        {
        }
    }
}
