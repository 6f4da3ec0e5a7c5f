using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaRia
{
    /// <summary>
    /// Panel that selects EF.DG2 on a passport chip and reads it as the DG1 panel does: select,
    /// first read, then further reads until the whole file is in; the photo dialog then shows the
    /// face and its headers.
    /// </summary>
    public class frmEPassport_DG2 : frmCommandPanel
    {
        public frmEPassport_DG2()
            : base("ePassport → EF.DG2", "Read EF.DG2 (encoded face) under secure messaging after Authenticate, and show the face image with its headers.")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
        }

        /// <summary>
        /// PassportType 0 sends over ISO14443A, any other value over ISO14443B.
        /// </summary>
        private void SendAPDU(byte[] byAPDU)
        {
            if (m_objSDK.PassportType == 0)
                m_objSDK.ISO14443A_APDU(byAPDU);
            else
                m_objSDK.ISO14443B_APDU(byAPDU);
        }

        protected override void SendCommand()
        {
            // As the DG1 panel: the read steps of an earlier chain are taken off, and a select
            // that cannot be built (no authentication yet) shows why.
            m_objSDK.DataReceive -= m_vReadData;
            m_objSDK.DataReceive -= m_vReadData2;
            try
            {
                SendAPDU(m_objSDK.SelectFile("02"));
            }
            catch (Exception ex)
            {
                m_strResponse = ex.Message;
                m_txtResponse.Text = m_strResponse;
            }
        }

        /// <summary>
        /// Leaving the panel takes its read steps off too, as on the DG1 panel.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (m_objSDK == null) return;
            m_objSDK.DataReceive -= m_vReadData;
            m_objSDK.DataReceive -= m_vReadData2;
        }

        /// <summary>
        /// The reply to Select File: on 90 00 the SSC counts it and the first read follows;
        /// otherwise "Response Fail" stands in place of "Response OK", as on the DG1 panel.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            if (pRxBytes[pRxBytes.Length - 3] != 0x90 || pRxBytes[pRxBytes.Length - 2] != 0x00)
            {
                m_strResponse = m_strResponse.Replace("Response OK", "Response Fail");
                return;
            }
            m_objSDK.IncreaseSSCWith1();
            m_objSDK.DataReceive -= m_vReadData;
            m_objSDK.DataReceive += m_vReadData;
            SendAPDU(m_objSDK.ReadData1());
        }

        /// <summary>
        /// Checks a read's reply as the DG1 panel does and gives the card's answer (data and
        /// status word), or null after showing the error.
        /// </summary>
        private byte[] ReadReply()
        {
            byte[] RxData = m_objSDK.RxData;
            if (RxData == null) return null;
            if (RxData[2] + 4 != RxData.Length) return null;
            m_strResponse = "";
            m_strResponse += "Response Time:" + DateTime.Now.ToString("HH:mm:ss.fff") + Environment.NewLine;
            if (RxData[5] != 0x01)
            {
                m_strResponse += "Response Error:" + RxData[5].ToString("X2");
                m_strResponse += m_objSDK.GetReaderErrorName(RxData[5]);
                m_txtResponse.Text = m_strResponse;
                return null;
            }
            if (RxData[RxData.Length - 3] != 0x90 || RxData[RxData.Length - 2] != 0x00)
            {
                m_strResponse += "Response Fail" + Environment.NewLine;
                m_txtResponse.Text = m_strResponse;
                return null;
            }
            byte[] byData = new byte[RxData[2] - 3];
            Array.Copy(RxData, 6, byData, 0, byData.Length);
            return byData;
        }

        /// <summary>
        /// Read Data, step 1: the file's first bytes; the next read asks for the rest.
        /// </summary>
        private void m_vReadData(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= m_vReadData;
            byte[] byData = ReadReply();
            if (byData == null) return;
            m_objSDK.DataReceive -= m_vReadData2;
            m_objSDK.DataReceive += m_vReadData2;
            SendAPDU(m_objSDK.AnalyzeRead1(byData));
        }

        /// <summary>
        /// Read Data, step 2 and on: a reply holds at most 223 bytes of the file, so reading goes
        /// on until the length in DG2's header (82 form, as the photo dialog reads it) is in.
        /// </summary>
        private void m_vReadData2(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= m_vReadData2;
            byte[] byData = ReadReply();
            if (byData == null) return;
            byte[] byEF_DG2 = m_objSDK.AnalyzeRead2(byData);
            if (byEF_DG2.Length >= 4 && byEF_DG2.Length < 4 + ((byEF_DG2[2] << 8) | byEF_DG2[3]))
            {
                m_objSDK.DataReceive += m_vReadData2;
                SendAPDU(m_objSDK.ReadData2());
                return;
            }
            m_strResponse += "Response OK" + Environment.NewLine;
            m_strResponse += "Raw Data:" + m_objSDK.ByteArrayToHexString(byEF_DG2) + Environment.NewLine;
            m_txtResponse.Text = m_strResponse;

            frmEPassport_Photo objPhoto = new frmEPassport_Photo();
            objPhoto.strPhotoRaw = BitConverter.ToString(byEF_DG2).Replace("-", "");
            objPhoto.ShowDialog();
        }
    }
}
