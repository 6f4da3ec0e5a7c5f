using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    /// <summary>
    /// Firmware → Upgrade over the USB link: sends the chosen .bin file to the reader in numbered
    /// 128-byte blocks, each answered by the reader, as the serial dialog does over YModem; block
    /// 0 carries the file length, an empty block ends the file.
    /// </summary>
    public class frmFirmwareUpgradeUSB : Form
    {
        public string g_strFlilName = "";
        public cls_MP_SDK g_objSDK = null;

        private AquaControls.AquaGauge aquaGauge1 = new AquaControls.AquaGauge();
        private byte[] byarrFile;
        private int iOffset = 0;
        private int iPackageIndex = 0;

        public frmFirmwareUpgradeUSB()
        {
            Text = "Firmware Upgrade (USB)";
            // The same look as the serial dialog: a borderless gauge on a transparent form.
            this.aquaGauge1.Font = new Font("Calibri", 9F);
            this.aquaGauge1.MaxValue = 100;
            this.aquaGauge1.MinValue = 0F;
            this.aquaGauge1.DialText = "Initializing";
            this.aquaGauge1.NoOfDivisions = 10;
            this.aquaGauge1.NoOfSubDivisions = 4;
            this.aquaGauge1.Glossiness = 100F;
            this.aquaGauge1.DialColor = Color.Purple;
            this.aquaGauge1.ForeColor = Color.Black;
            this.aquaGauge1.BackColor = Color.Transparent;
            this.aquaGauge1.Size = new Size(250, 250);
            this.Controls.Add(this.aquaGauge1);
            this.BackColor = Color.White;
            this.ClientSize = new Size(253, 251);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.TransparencyKey = Color.White;
            this.Shown += new EventHandler(frmFirmwareUpgradeUSB_Shown);
            this.FormClosed += (s, e) => g_objSDK.DataReceive -= new EventHandler(g_objSDK_DataReceive);
        }

        private void frmFirmwareUpgradeUSB_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            byarrFile = File.ReadAllBytes(g_strFlilName);
            aquaGauge1.DialText = "Updating";
            g_objSDK.DataReceive += new EventHandler(g_objSDK_DataReceive);
            // Block 0: the file length, high byte first.
            g_objSDK.Firmware_UpgradeBlock(0, new byte[] { (byte)(byarrFile.Length >> 24), (byte)(byarrFile.Length >> 16), (byte)(byarrFile.Length >> 8), (byte)byarrFile.Length });
        }

        /// <summary>
        /// Each reply acknowledges the last block: the next one goes out, the last data block is
        /// followed by the empty block and its reply closes the dialog.
        /// </summary>
        private void g_objSDK_DataReceive(object sender, EventArgs e)
        {
            byte[] byReply = g_objSDK.RxData;
            if (byReply[5] != (byte)READER_COMMAND_ERROR.OK)
            {
                MessageBox.Show("Please try update bootloader.", "Caption", MessageBoxButtons.OK);
                Close();
                return;
            }
            if (iOffset > byarrFile.Length)
            {
                aquaGauge1.DialText = "Done.";
                aquaGauge1.Refresh();
                // The reader restarts after an upgrade; frmMain opens the link again.
                g_objSDK.DisconnectToDeviceByUSB();
                Close();
                return;
            }
            iPackageIndex = (iPackageIndex + 1) & 0xFF;
            if (iOffset == byarrFile.Length)
            {
                iOffset++;
                g_objSDK.Firmware_UpgradeBlock(iPackageIndex, new byte[0]);
                return;
            }
            // A short last block is padded with zeros, as in the serial dialog.
            byte[] byarrData = new byte[128];
            Array.Copy(byarrFile, iOffset, byarrData, 0, Math.Min(128, byarrFile.Length - iOffset));
            aquaGauge1.Value = (iOffset * 100 / byarrFile.Length) + 1;
            aquaGauge1.ThresholdPercent = aquaGauge1.Value;
            iOffset = Math.Min(iOffset + 128, byarrFile.Length);
            g_objSDK.Firmware_UpgradeBlock(iPackageIndex, byarrData);
        }
    }
}
