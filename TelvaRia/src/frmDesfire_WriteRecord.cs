namespace TelvaRia
{
    public class frmDesfire_WriteRecord : frmDesfire_WriteData
    {
        public frmDesfire_WriteRecord()
            : base("ISO14443A → Mifare Desfire EV1 → Write Record", "Write Record is the Mifare Desfire standard command: it writes the data, in hex, from the offset into the record that the transaction began, and the record counts at Commit Transaction.The detail reference the Mifare Desfire standard document.")
        {
        }

        /// <summary>
        /// Uses the same inputs as Write Data but calls Desfire_WriteRecord. The record counts only
        /// after Commit Transaction.
        /// </summary>
        protected override void SendCommand()
        {
            byte[] byData = HexToBytes(txtData.Text);
            if (byData == null) return;
            m_objSDK.Desfire_WriteRecord((int)nmFileNo.Value, (int)nmOffset.Value, byData);
        }
    }
}
