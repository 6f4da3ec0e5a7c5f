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

        public void WriteData(int iOffset, byte[] byData) { }
    }
}
