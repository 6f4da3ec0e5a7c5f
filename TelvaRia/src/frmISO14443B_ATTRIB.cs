namespace TelvaRia
{
    /// <summary>
    /// This panel has its title and an empty information text, and adds no fields.
    /// </summary>
    public class frmISO14443B_ATTRIB : frmCommandPanel
    {
        public frmISO14443B_ATTRIB()
            : base("ISO14443B → Standard → ATTRIB", "")
        {
        }
    }
}
