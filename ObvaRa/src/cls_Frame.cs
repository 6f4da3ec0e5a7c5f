/*
 * Builds a command frame of a 0xAE marker, a two-byte length, the category and command fields, the
 * payload and an XOR check byte; each call overwrites i32DataLen.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ObvaRa
{
    class cls_Frame
    {
        public byte byCMD_Category = 0x00;
        public byte byCMD = 0x00;
        public int i32DataLen = 0;

        //**************************************************************
        //*Function Name     :   GetFrame()
        //*Return Data       :   byte[]
        //*Description       :   将命令帧封装为byte[]   
        //**************************************************************
        public byte[] GetFrame(byte[] byData)
        {
            byte[] byRet;
            byte byCheck = 0;

            if (byData == null)
            {
                i32DataLen = 0;
                byRet = new byte[6]; 
            }
            else
            {
                i32DataLen = byData.Length;
                byRet = new byte[6 + i32DataLen];
            }

            byRet[0] = 0xAE;
            // Length counts the payload plus the category and command bytes, high byte first on a
            // little-endian host; 3 payload bytes give 0x00, 0x05.
            byRet[1] = BitConverter.GetBytes(i32DataLen + 2)[1];
            byRet[2] = BitConverter.GetBytes(i32DataLen + 2)[0];

            byRet[3] = byCMD_Category;
            byRet[4] = byCMD;

            // The check byte XORs every byte after the 0xAE marker.
            byCheck ^= byRet[1];
            byCheck ^= byRet[2];
            byCheck ^= byRet[3];
            byCheck ^= byRet[4];

            for (int i = 0; i < i32DataLen; i++)
            {
                byRet[5 + i] = byData[i];
                byCheck ^= byData[i];
            }

            // With 3 payload bytes the frame is 9 bytes and the check byte sits at index 8.
            byRet[6 + i32DataLen - 1] = byCheck;

            return byRet;  
        }
    }
}
