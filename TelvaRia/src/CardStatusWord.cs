namespace TelvaRia
{
    /// <summary>
    /// The card's status word that ends an APDU reply, before the checksum, as the CYTEREN and
    /// SRTAG panels show it, the way Set Rental Code and SRTAG Write Data do.
    /// </summary>
    static class CardStatusWord
    {
        /// <summary>
        /// True for 90 00. Otherwise the response's "Response OK" becomes strFail and the code
        /// follows strCode, e.g. "Response Fail" and "Error Code:6982".
        /// </summary>
        public static bool IsOK(byte[] pRxBytes, ref string strResponse, string strFail, string strCode)
        {
            int iLen = pRxBytes.Length;
            if (pRxBytes[iLen - 3] == 0x90 && pRxBytes[iLen - 2] == 0x00)
                return true;
            strResponse = strResponse.Replace("Response OK", strFail) + strCode + pRxBytes[iLen - 3].ToString("X2") + pRxBytes[iLen - 2].ToString("X2");
            return false;
        }
    }
}
