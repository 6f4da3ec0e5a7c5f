// Stand-in for the RFID card reader (a device): it is not a rebuilt reader. socat joins its
// stdin/stdout to a pty that the program opens as a serial port; it answers each command frame
// from the state of the reader and of the cards lying on it.
using System;
using System.Collections.Generic;
using System.IO;

namespace ReaderStandIn
{
    static class Program
    {
        static void Main()
        {
            Stream stmIn = Console.OpenStandardInput();
            Stream stmOut = Console.OpenStandardOutput();
            Reader objReader = new Reader();
            List<byte> lstReceived = new List<byte>();
            byte[] byRead = new byte[4096];
            int iCount;
            while ((iCount = stmIn.Read(byRead, 0, byRead.Length)) > 0)
            {
                for (int i = 0; i < iCount; i++) lstReceived.Add(byRead[i]);
                byte[] byFrame;
                while ((byFrame = Frame.Take(lstReceived)) != null)
                {
                    byte[] byReply = objReader.Answer(byFrame);
                    stmOut.Write(byReply, 0, byReply.Length);
                    stmOut.Flush();
                }
            }
        }
    }

    /// <summary>
    /// The frame format both ways: 0xAE, length (2 bytes, high first, counting category to the
    /// last data byte), category, command, [status,] data, XOR of the bytes between 0xAE and it.
    /// </summary>
    static class Frame
    {
        /// <summary>Removes the next whole frame from the buffer; bytes before a 0xAE are dropped.</summary>
        public static byte[] Take(List<byte> lstBuffer)
        {
            int iStart = lstBuffer.IndexOf(0xAE);
            lstBuffer.RemoveRange(0, iStart < 0 ? lstBuffer.Count : iStart);
            if (lstBuffer.Count < 3) return null;
            int iLength = ((lstBuffer[1] << 8) | lstBuffer[2]) + 4;
            if (lstBuffer.Count < iLength) return null;
            byte[] byFrame = lstBuffer.GetRange(0, iLength).ToArray();
            lstBuffer.RemoveRange(0, iLength);
            return byFrame;
        }

        public static byte Checksum(byte[] byFrame)
        {
            byte byCheck = 0;
            for (int i = 1; i < byFrame.Length - 1; i++) byCheck ^= byFrame[i];
            return byCheck;
        }

        public static byte[] Reply(byte byCategory, byte byCommand, byte byStatus, byte[] byData)
        {
            byte[] byFrame = new byte[7 + byData.Length];
            byFrame[0] = 0xAE;
            byFrame[1] = (byte)((byData.Length + 3) >> 8);
            byFrame[2] = (byte)(byData.Length + 3);
            byFrame[3] = byCategory;
            byFrame[4] = byCommand;
            byFrame[5] = byStatus;
            byData.CopyTo(byFrame, 6);
            byFrame[byFrame.Length - 1] = Checksum(byFrame);
            return byFrame;
        }
    }
}
