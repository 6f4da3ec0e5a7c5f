namespace TelvaRia
{
    /// <summary>
    /// CRC-16/XMODEM (CCITT polynomial 0x1021, start 0) that YModem puts after each block.
    /// </summary>
    public static class CRC16
    {
        public static int CRC16_ccitt(byte[] byData, int iOffset, int iLength)
        {
            int iCRC = 0;
            for (int i = iOffset; i < iOffset + iLength; i++)
            {
                iCRC ^= byData[i] << 8;
                for (int iBit = 0; iBit < 8; iBit++)
                {
                    iCRC = (iCRC & 0x8000) != 0 ? (iCRC << 1) ^ 0x1021 : iCRC << 1;
                }
            }
            return iCRC & 0xFFFF;
        }
    }
}
