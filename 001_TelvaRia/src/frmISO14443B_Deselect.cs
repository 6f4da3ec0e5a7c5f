namespace TelvaRia
{
    public class frmISO14443B_Deselect : frmCommandPanel
    {
        public frmISO14443B_Deselect()
            : base("ISO14443B → Standard → Deselect", "")
        {
        }
    }
}
