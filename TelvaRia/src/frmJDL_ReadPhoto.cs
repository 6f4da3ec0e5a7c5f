using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TelvaRia
{
    public class frmJDL_ReadPhoto : frmCommandPanel
    {
        private PictureBox picPhoto = new PictureBox();
        private List<byte> m_lstPhoto = new List<byte>();

        public frmJDL_ReadPhoto()
            : base("ISO14443B → Japan Driver License → Read Photo", "Read the driver license's photo (after Authenticate with PIN1 and PIN2) and show it.")
        {
            Controls.Add(new Label { Text = "No Parameter", Location = new Point(12, 50), AutoSize = true });
            picPhoto.Location = new Point(12, 80);
            picPhoto.Size = new Size(120, 150);
            picPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            picPhoto.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(picPhoto);
        }

        protected override void SendCommand()
        {
            // A new read starts at offset 0 with an empty buffer and no picture, so parts from an
            // earlier read never mix in.
            m_lstPhoto.Clear();
            picPhoto.Image = null;
            m_objSDK.ISO14443B_JDL_ReadPhoto(0);
        }

        /// <summary>
        /// Each reply holds up to 240 bytes of the photo; a full one means more follow, and the
        /// next part is read from where it ends.
        /// </summary>
        protected override void ShowData(byte[] pRxBytes)
        {
            // Same layout as Read Data: byte 2 minus 3 data bytes, starting at offset 6.
            for (int i = 0; i < pRxBytes[2] - 3; i++)
                m_lstPhoto.Add(pRxBytes[i + 6]);
            if (pRxBytes[2] - 3 == 240)
            {
                ReceiveNext();
                // The next part is asked for from the count gathered so far. Example: after two
                // full parts it starts at 480.
                m_objSDK.ISO14443B_JDL_ReadPhoto((uint)m_lstPhoto.Count);
                return;
            }
            m_strResponse += "Photo Size:" + m_lstPhoto.Count.ToString() + Environment.NewLine;
            // The gathered bytes must be in a format GDI+ reads; otherwise Image.FromStream throws
            // ArgumentException.
            picPhoto.Image = Image.FromStream(new MemoryStream(m_lstPhoto.ToArray()));
        }
    }
}
