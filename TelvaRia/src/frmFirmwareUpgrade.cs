/*
 * Sends a firmware file to a device over spYModem as YMODEM-style 128-byte blocks and shows
 * progress on a gauge. Each stage runs from the port's DataReceived event: it unhooks itself,
 * reads or drains input, then hooks the next stage. When the form is shown, UpdateFW sends the
 * upgrade command, reconfigures the port and writes a carriage return. WaitingInformation drains
 * the reply and sends "1". WaittingC waits for 'C', and m_vExecuteYModem then sends block 0 with
 * the name and length. WaittingACK sends the data blocks, EOT and an empty closing block, sends
 * "2" and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Threading;

namespace TelvaRia
{
    public partial class frmFirmwareUpgrade : Form
    {
        /// <summary>
        /// Control bytes of the YMODEM exchange; SOH starts a 128-byte block and ACK confirms each
        /// one.
        /// </summary>
        private const byte SOH = 0x01;
        private const byte STX = 0x02;

        private const byte EOT = 0x04;

        private const byte ACK = 0x06;

        private const byte NAK = 0x15;

        private const byte CAN = 0x18;

        private const byte C = 0x43;

        /// <summary>
        /// Must be set to an open port before the form is shown, since UpdateFW writes to it at
        /// once.
        /// </summary>
        public SerialPort spYModem;

        /// <summary>
        /// Shared by every stage: the payload of the block being sent, its header and its CRC.
        /// </summary>
        private byte[] byarrData = new byte[128];
        /// <summary>
        /// The header is SOH, block number and 0xFF minus the number; its starting value is the
        /// header of block 0.
        /// </summary>
        private byte[] byarrCmd = new byte[3] { SOH, 0x00, 0xFF };
        private byte[] byarrCRC = new byte[2];

        private byte[] byarrFile;

        /// <summary>
        /// Path of the firmware file read by m_vExecuteYModem; the caller must set it before
        /// showing the form.
        /// </summary>
        public string g_strFlilName="";

        public frmFirmwareUpgrade()
        {
            InitializeComponent();
            // Overrides the designer's gauge settings; the size is set to 163 and then widened to
            // 250 by 250.
            this.aquaGauge1.MaxValue = 100;
            this.aquaGauge1.MinValue = 0F;
            this.aquaGauge1.DialText = "Initializing";
            this.aquaGauge1.NoOfDivisions = 10;
            this.aquaGauge1.NoOfSubDivisions = 4;
            this.aquaGauge1.Glossiness = 100F;
            this.aquaGauge1.DialColor = System.Drawing.Color.Purple;
            this.aquaGauge1.ForeColor = System.Drawing.Color.Black;
            this.aquaGauge1.BackColor = System.Drawing.Color.Transparent;
            this.aquaGauge1.Size = new System.Drawing.Size(163, 163);
            this.aquaGauge1.Value = 0F;
            this.aquaGauge1.ThresholdPercent = 0F;
            this.aquaGauge1.Width = 250;
            this.aquaGauge1.Height = 250;
            this.aquaGauge1.Update();
        }
        /// <summary>
        /// Splits the CRC16.CRC16_ccitt value of the first 128 bytes high byte first, so 0x1A2B
        /// gives { 0x1A, 0x2B }.
        /// </summary>
        private byte[] m_byarCRC(byte[] byarrData)
        {
            byte[] byarrCRC = new byte[2];

            int iCRC = CRC16.CRC16_ccitt(byarrData, 0, 128);
            byarrCRC[1] = Convert.ToByte(iCRC & 0xFF);
            iCRC >>= 8;
            byarrCRC[0] = Convert.ToByte(iCRC & 0xFF);
            return byarrCRC;
        }
        private void frmFirmwareUpgrade_Shown(object sender, EventArgs e)
        {
            UpdateFW();
        }

        private void WaitingInformation(object sender, EventArgs e)
        {
            byte[] byarrBuffer = new byte[1024];
            // Unhooking first keeps later bytes from starting this stage again while it drains.
            this.spYModem.DataReceived -= new SerialDataReceivedEventHandler(this.WaitingInformation);
            // Discards input until ReadByte throws, which happens once the 100 ms read timeout
            // passes with no data.
            while (true)
            {
                try
                {
                    spYModem.ReadByte();
                }
                catch
                {
                    break;
                }
            }
            // The next stage is hooked before "1" is written so that the device's reply reaches
            // it.
            this.spYModem.DataReceived += new SerialDataReceivedEventHandler(WaittingC);
            spYModem.Write("1");
            return;
        }
        private void WaittingC(object sender, EventArgs e)
        {
            byte[] byarrBuffer = new byte[2];
            this.spYModem.DataReceived -= new SerialDataReceivedEventHandler(this.WaittingC);
            while (true)
            {

                try
                {
                    byarrBuffer[0] = (byte)(this.spYModem.ReadByte());
                    // Bytes other than 'C' are skipped; a read timeout also leaves the loop and
                    // goes on to the upload.
                    if (Encoding.ASCII.GetString(byarrBuffer, 0, 1) == "C")
                    {
                        break;
                    }
                }
                catch
                {
                    break;
                }
            }

            m_vExecuteYModem();
        }
        private void WaittingACK(object sender, EventArgs e)
        {
            this.spYModem.DataReceived -= new SerialDataReceivedEventHandler(this.WaittingACK);
            // A read timeout before an ACK, here and after EOT and the closing block, ends the
            // upgrade as a missed block ACK does.
            try
            {
                while (true)
                {
                    byte byBuffer = (byte)this.spYModem.ReadByte();
                    if (byBuffer == ACK)
                    {
                        break;
                    }
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Please try update bootloader.", "Caption", MessageBoxButtons.OK);
                Invoke(new MethodInvoker(Close));
                return;
            }
            // Data blocks are numbered from 1 because block 0 carried the file name and length.
            int iPackageIndex = 1;
            Invoke((MethodInvoker)delegate { aquaGauge1.MaxValue = 100; });
            int i = 0;
            for (; i < byarrFile.Length; i += 128)
            {
                Invoke((MethodInvoker)delegate
                {
                    // Invoke waits for the UI thread, so the gauge sees the current offset; for a
                    // 1000-byte file at offset 512, 512*100/1000+1 gives 52.
                    aquaGauge1.Value = (i * 100 / byarrFile.Length) + 1;
                    aquaGauge1.ThresholdPercent = aquaGauge1.Value;
                });

                //////Send Package//////
                for (int j = 0; j < 128; j++)
                {
                    // Clearing first leaves the tail of the last short block as zeros; a 300-byte
                    // file sends blocks at 0, 128 and 256, and the last holds 44 bytes.
                    byarrData[j] = 0;
                }
                for (int j = 0; j < 128; j++)
                {
                    byarrData[j] = byarrFile[j + i];
                    // Stops at the file's last byte so the copy never reads past the end of
                    // byarrFile.
                    if (j + i == byarrFile.Length - 1)
                    {
                        break;
                    }
                }

                byarrCRC = m_byarCRC(byarrData);

                byarrCmd[1] = Convert.ToByte(iPackageIndex);
                byarrCmd[2] = Convert.ToByte(0xFF - iPackageIndex);

                // A block is the 3-byte header, 128 data bytes and the 2-byte CRC, 133 bytes in
                // all.
                spYModem.Write(byarrCmd, 0, 3);
                spYModem.Write(byarrData, 0, 128);
                spYModem.Write(byarrCRC, 0, 2);

                try
                {
                    while (true)
                    {
                        byte byBuffer = (byte)this.spYModem.ReadByte();
                        if (byBuffer == ACK)
                        {
                            break;
                        }
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Please try update bootloader.", "Caption", MessageBoxButtons.OK);
                    Invoke(new MethodInvoker(Close));
                    return;
                }
                // The block number is one byte and wraps from 255 to 0; the complement byte is
                // then 0xFF.
                if (iPackageIndex == 0xFF)
                {
                    iPackageIndex = 0;
                }
                else
                {
                    iPackageIndex++;
                }
                
            }
            /////////Control EOT/////////
            spYModem.Write(Convert.ToString((char)EOT));
            // After the data blocks, EOT has been written and must be ACKed before the closing
            // block is sent.
            try
            {
                while (true)
                {
                    byte byBuffer = (byte)this.spYModem.ReadByte();
                    if (byBuffer == ACK)
                    {
                        break;
                    }
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Please try update bootloader.", "Caption", MessageBoxButtons.OK);
                Invoke(new MethodInvoker(Close));
                return;
            }
            ////////Send Final Package/////////
            for (int j = 0; j < 128; j++)
                byarrData[j] = 0;
            // The closing block is block 0 with an all-zero payload, which ends the batch.
            byarrCRC = m_byarCRC(byarrData);
            byarrCmd[1] = 0x00;
            byarrCmd[2] = 0xFF;

            spYModem.Write(byarrCmd, 0, 3);
            spYModem.Write(byarrData, 0, 128);
            spYModem.Write(byarrCRC, 0, 2);

            try
            {
                while (true)
                {
                    byte byBuffer = (byte)this.spYModem.ReadByte();
                    if (byBuffer == ACK)
                    {
                        break;
                    }
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Please try update bootloader.", "Caption", MessageBoxButtons.OK);
                Invoke(new MethodInvoker(Close));
                return;
            }
            // Drains anything still arriving until the read timeout, before "2" is sent and the
            // form closes.
            while (true)
            {
                try
                {
                    byte byBuffer = (byte)this.spYModem.ReadByte();
                }
                catch
                {
                    break;
                }
            }

            Invoke((MethodInvoker)delegate { aquaGauge1.DialText = "Done."; });

            spYModem.Write("2");
            Invoke(new MethodInvoker(Close));
            return;
        }
        private void m_vExecuteYModem()
        {

            // Zeroing matters because the name and length fields depend on the zero bytes around
            // them.
            for (int i = 0; i < 128; i++)
                byarrData[i] = 0;
            // This and the later stages run on the serial port's event thread, so the gauge and the
            // form are changed on their own thread through Invoke.
            Invoke((MethodInvoker)delegate
            {
                aquaGauge1.DialText = "Updating";
                aquaGauge1.Refresh();
            });

            ///////////Setting update File Name///////////
            string strName = "ROM-T1285.bin";
            
            // Reads the whole firmware file into byarrFile, which WaittingACK later splits into
            // blocks.
            byarrFile = File.ReadAllBytes(g_strFlilName);

            string strFileLength = byarrFile.Length.ToString();

            int iIndex = 0;

            // Block 0 payload: the name as ASCII bytes, one zero byte and the decimal length; a
            // 1500-byte file sends the digits "1500".
            for (int i = 0; i < strName.Length; i++)
            {
                byarrData[iIndex] = System.Convert.ToByte(System.Convert.ToChar(strName.Substring(i, 1)));
                iIndex++;
            }
            // Skipping one index leaves the zero from the clear above as the separator between
            // name and length.
            iIndex++;
            for (int i = 0; i < strFileLength.Length; i++)
            {
                byarrData[iIndex] = System.Convert.ToByte(System.Convert.ToChar(strFileLength.Substring(i, 1)));
                iIndex++;
            }
            byarrCRC = m_byarCRC(byarrData);
            // WaittingACK is hooked before block 0 is written so that the device's ACK starts the
            // data transfer.
            spYModem.DataReceived += new SerialDataReceivedEventHandler(WaittingACK);
            // byarrCmd still holds SOH, 0x00, 0xFF at this point, so this goes out as block 0.
            spYModem.Write(byarrCmd, 0, 3);
            spYModem.Write(byarrData, 0, 128);
            spYModem.Write(byarrCRC, 0, 2);

            return;



        }

        private void UpdateFW()
        {
                // Runs on the UI thread from Shown, so the gauge is refreshed directly here,
                // without Invoke.
                this.Refresh();
                byte[] byarrUpgradeCommand = { 0xAE, 0x00, 0x02, 0x00, 0xFF, 0xFD };
                aquaGauge1.DialText = "Initializing";
                aquaGauge1.Refresh();
                ////////Send Goto Upgrade Mode command to Reader////////
                spYModem.Write(byarrUpgradeCommand, 0, 6);

                // Waits one second after the command, before the port is reconfigured to 19200
                // baud, 8 data bits and no parity.
                Thread.Sleep(1000);

                ////////Once update mode, setting serial port////////
                spYModem.BaudRate = 19200;
                spYModem.Parity = Parity.None;
                spYModem.DataBits = 8;
                spYModem.Handshake = Handshake.None;
                // This 100 ms timeout ends every drain loop, and the ACK waits use it to give up
                // on a silent device.
                spYModem.ReadTimeout = 100;
                // Hooked before the carriage return is written so that the first reply starts the
                // handshake.
                spYModem.DataReceived += new SerialDataReceivedEventHandler(WaitingInformation);
                spYModem.Write("\r");
        }
    }
}
