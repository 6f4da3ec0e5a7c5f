using System;

namespace TelvaRia
{
    public class frmDesfire_GetKeySettings : frmCommandPanel
    {
        public frmDesfire_GetKeySettings()
            : base("ISO14443A → Mifare Desfire EV1 → Get Key Settings", "Get Key Settings is the Mifare Desfire standard command: it reads the key settings and the number of keys of the selected application (AID 000000: the PICC).The detail reference the Mifare Desfire standard document.")
        {
        }

        protected override void SendCommand()
        {
            m_objSDK.Desfire_GetKeySettings();
        }

        protected override void ShowData(byte[] pRxBytes)
        {
            // Byte 6 packs the change key access right in its high nibble and the four conditions
            // of Change Key Settings in bits 3 to 0; byte 7 is the number of keys.
            string[] strCondition = { "Configuration changeable", "Free Create/Delete without master key", "Free directory list access without master key", "Allow master key change" };
            m_strResponse += "Key Settings:" + pRxBytes[6].ToString("X2") + Environment.NewLine;
            m_strResponse += "Change Key Access Right:" + (pRxBytes[6] >> 4).ToString() + Environment.NewLine;
            for (int i = 0; i < 4; i++)
                m_strResponse += strCondition[i] + ":" + (((pRxBytes[6] >> (3 - i)) & 1) == 1 ? "Enable" : "Disable") + Environment.NewLine;
            m_strResponse += "Number of Keys:" + pRxBytes[7].ToString() + Environment.NewLine;
        }
    }
}
