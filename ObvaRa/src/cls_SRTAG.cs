using System;

namespace ObvaRa
{
    /// <summary>
    /// SRTAG card commands on top of the reader SDK: g_objSDK carries the frames, and each reply
    /// is handed on through RxData and DataReceive.
    /// </summary>
    public class cls_SRTAG
    {
        public cls_MP_SDK g_objSDK = null;
        public byte[] RxData = null;
        public event EventHandler DataReceive;

        /// <summary>
        /// Writes the data at the offset of the file selected last (UPDATE BINARY, 00 D6). Data the
        /// panel could not read (null) sends nothing.
        /// </summary>
        public void WriteData(int iOffset, byte[] byData)
        {
            if (byData == null) return;
            byte[] byAPDU = new byte[5 + byData.Length];
            byAPDU[1] = 0xD6;
            byAPDU[2] = (byte)(iOffset >> 8);
            byAPDU[3] = (byte)iOffset;
            byAPDU[4] = (byte)byData.Length;
            byData.CopyTo(byAPDU, 5);
            g_objSDK.DataReceive -= new EventHandler(g_objSDK_DataReceive);
            g_objSDK.DataReceive += new EventHandler(g_objSDK_DataReceive);
            g_objSDK.ISO14443A_APDU(byAPDU);
        }

        private void g_objSDK_DataReceive(object sender, EventArgs e)
        {
            g_objSDK.DataReceive -= new EventHandler(g_objSDK_DataReceive);
            RxData = g_objSDK.RxData;
            if (DataReceive != null) DataReceive(this, EventArgs.Empty);
        }
    }
}
