using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The serial path: the program's port opened on the reader stand-in (or on a pty the test
    /// answers through), the General panels sending their commands and showing the replies.
    /// </summary>
    public class ReaderTests
    {
        private static T Field<T>(Form panel, string strName)
        {
            return MainWindow.Field<T>(panel, strName);
        }

        [Fact]
        public void SerialPortsMenuOpensTheStandInsPortChangesItsBaudrateAndClosesIt()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                ToolStripStatusLabel labStatus = w.Field<ToolStripStatusLabel>("labStatus");
                // After OpenPort the status line shows the port at 19200 baud; the 9600 menu item
                // then changes the rate shown.
                Assert.StartsWith("Port:" + MainWindow.Port + " ,Baudrate:19200", w.Ui(() => labStatus.Text));
                w.Ui(() => w.Field<ToolStripMenuItem>("mnu9600").PerformClick());
                Assert.StartsWith("Port:" + MainWindow.Port + " ,Baudrate:9600", w.Ui(() => labStatus.Text));
                w.Ui(() => w.Field<ToolStripMenuItem>("mnuPortClose").PerformClick());
                Assert.Equal("Port Closed", w.Ui(() => labStatus.Text));
            }
        }

        [Fact]
        public void SetCommunicationProtocol()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\Set Communication Protocol");
                w.Ui(() => Field<RadioButton>(panel, "rbISO15693").Checked = true);
                Assert.Contains("Response OK", w.Send(panel));
            }
        }

        [Fact]
        public void LEDKeepsItsStateAndLogsBothFrames()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\LED");
                w.Ui(() =>
                {
                    Field<ComboBox>(panel, "cboLEDs").SelectedIndex = 1;
                    Field<RadioButton>(panel, "rbTurnOn").Checked = true;
                    Field<CheckBox>(panel, "chkKeepState").Checked = true;
                });
                Assert.Contains("Response OK", w.Send(panel));
                string strLogs = w.WaitFor(() => w.Field<frmCommunicationLogs>("m_frmCommunicationLogs").txtCommunicationLogs.Text);
                // The checksum is the XOR of the bytes after AE: 00^04^00^05^01^01 = 01.
                Assert.Contains(" TX: AE 00 04 00 05 01 01 01", strLogs);
                // This is Reply(0x05, 0x01) with no data: length 00 03, then 00, 05, 01 and
                // checksum 00^03^00^05^01 = 07.
                Assert.Contains(" RX: AE 00 03 00 05 01 07", strLogs);
            }
        }

        [Fact]
        public void InitializeBeep()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\Initialize Beep");
                w.Ui(() => Field<RadioButton>(panel, "rbDisable").Checked = true);
                Assert.Contains("Response OK", w.Send(panel));
            }
        }

        [Fact]
        public void GetMachineID()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("Machine ID:000001", w.Send(w.Pick("General\\Get Machine ID")));
            }
        }

        [Fact]
        public void Baudrate()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\Baudrate");
                w.Ui(() => Field<ComboBox>(panel, "cboBaudrate").SelectedIndex = 2);
                Assert.Contains("Response OK", w.Send(panel));
            }
        }

        [Fact]
        public void FirmwareGetVersionShowsTheReadersText()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                w.Ui(() => w.Field<ToolStripMenuItem>("getVersionToolStripMenuItem").PerformClick());
                string strVersion = w.WaitFor(() =>
                {
                    // Returns "" until the version dialog appears in OpenForms, which keeps
                    // WaitFor polling; once found, the dialog is closed and the firmware text it
                    // holds is returned.
                    frmFirmwareVersion dlg = Application.OpenForms.OfType<frmFirmwareVersion>().FirstOrDefault();
                    if (dlg == null) return "";
                    dlg.Close();
                    return dlg.g_strFirmware;
                });
                Assert.Equal("Reader stand-in V1.00", strVersion);
            }
        }

        /// <summary>
        /// Builds a reader frame: 0xAE, a two-byte big-endian length of the data plus 3, a 0x00
        /// byte, the command, the status, the data and a checksum. The checksum byte starts at zero
        /// and is XORed with every byte between the 0xAE and itself. Example: Reply(0x02, 0x05)
        /// gives AE 00 03 00 02 05 and the checksum 00^03^00^02^05 = 04.
        /// </summary>
        internal static byte[] Reply(byte byCommand, byte byStatus, params byte[] byData)
        {
            byte[] byFrame = new byte[] { 0xAE, (byte)((byData.Length + 3) >> 8), (byte)(byData.Length + 3), 0x00, byCommand, byStatus }.Concat(byData).Concat(new byte[1]).ToArray();
            for (int i = 1; i < byFrame.Length - 1; i++) byFrame[byFrame.Length - 1] ^= byFrame[i];
            return byFrame;
        }

        /// <summary>
        /// Writes and flushes each part, then sleeps 200 ms so the program can read it before the
        /// next part comes; a frame split over two parts then tests how reads are joined.
        /// </summary>
        internal static void Write(FileStream stmReader, params byte[][] byParts)
        {
            foreach (byte[] byPart in byParts)
            {
                stmReader.Write(byPart, 0, byPart.Length);
                stmReader.Flush();
                Thread.Sleep(200);
            }
        }

        [Fact]
        public void RepliesAreJoinedIntoWholeFramesAndNoiseAndBadChecksumsAreDropped()
        {
            using (MainWindow w = new MainWindow())
            using (FileStream stmReader = w.OpenPort(true))
            {
                List<byte[]> lstReceived = new List<byte[]>();
                w.Ui(() => w.Main.g_objSDK.DataReceive += (s, e) => lstReceived.Add(w.Main.g_objSDK.RxData));
                byte[] byID = Reply(0x02, 0x01, 0x12, 0x34, 0x56);
                byte[] byBad = Reply(0x02, 0x01, 0x00, 0x00, 0x00);
                // Flipping every bit of the checksum makes byBad fail the XOR check while its
                // header and length stay valid.
                byBad[byBad.Length - 1] ^= 0xFF;
                // Noise and half a frame, then its rest; two frames in one read; a bad checksum.
                Write(stmReader, new byte[] { 0x55, 0x00 }.Concat(byID.Take(4)).ToArray(), byID.Skip(4).ToArray());
                Write(stmReader, byID.Concat(Reply(0x01, 0x01, 0x41)).ToArray());
                Write(stmReader, byBad.Concat(byID).ToArray());

                // Invoking an empty action waits for the UI thread, so work already queued there
                // runs before the list is compared.
                w.Ui(() => { });
                // Expected: the noise is skipped and the split frame joined, both frames from the
                // single write come out in order, and only the frame after the bad one survives
                // the third write.
                Assert.Equal(new[] { byID, byID, Reply(0x01, 0x01, 0x41), byID }, lstReceived);
            }
        }

        [Fact]
        public void AnErrorStatusShowsTheReadersErrorName()
        {
            using (MainWindow w = new MainWindow())
            using (FileStream stmReader = w.OpenPort(true))
            {
                Form panel = w.Pick("General\\Get Machine ID");
                // The button is pressed directly, not through Send, since Send would wait for a
                // reply the test has not yet written.
                w.Ui(() => Field<ToolStripButton>(panel, "btnSendCommmand").PerformClick());
                Write(stmReader, Reply(0x02, 0x05));
                // Status 0x05 in place of 0x01 is shown as Response Error with its hex value and
                // name.
                Assert.Equal("Response Error:05(NO_CARD)", w.WaitFor(() => w.Field<frmResponse>("m_frmResponse").txtResponse.Text));
            }
        }

        [Fact]
        public void AChainOfCommandsReleasesLockMessageWhenItsLastStepFails()
        {
            using (MainWindow w = new MainWindow())
            using (FileStream stmReader = w.OpenPort(true))
            {
                string[] strPaths = { "ISO14443A\\Special\\Thailand 7-11", "ISO7816\\Special\\Pay Wave/Pass", "ISO14443B\\Special\\Pay Wave/Pass" };
                // The number of replies each path takes; for Thailand 7-11 the loop writes 3 OK
                // frames and then the failing fourth.
                int[] iSteps = { 4, 4, 5 };
                for (int i = 0; i < strPaths.Length; i++)
                {
                    Form panel = w.Pick(strPaths[i]);
                    w.Ui(() => Field<ToolStripButton>(panel, "btnSendCommmand").PerformClick());
                    // The steps before the last answer OK with 40 bytes, which the Pay Wave steps
                    // read the application and the card type from; the last answers NO_CARD.
                    for (int j = 1; j < iSteps[i]; j++)
                        Write(stmReader, Reply(0x00, 0x01, new byte[40]));
                    Write(stmReader, Reply(0x00, 0x05));
                    // LockMessage is read after each chain, so a lock left by one path is caught
                    // before the next path is tried.
                    Assert.False(w.Ui(() => w.Main.g_objSDK.LockMessage), strPaths[i]);
                }
            }
        }

        [Fact]
        public void AddPutsTheFrameInTheConfigCommandPaneAndSendsNothing()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\LED");
                // Add is pressed with the LED panel's default choices; the sleep gives the Config
                // Command pane time to list the entry.
                w.Ui(() => Field<ToolStripButton>(panel, "btnAdd").PerformClick());
                Thread.Sleep(300);
                ListView lvCommands = MainWindow.Field<ListView>(w.Field<frmConfigCommand>("m_frmConfigCommand"), "lvCommands");
                Assert.Equal(new[] { "General → LED", "AE00040004000000" }, w.Ui(() => lvCommands.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text).ToArray()));
                // With "keep state" ticked the stored command sets the LED's start state (0005).
                w.Ui(() => { Field<CheckBox>(panel, "chkKeepState").Checked = true; Field<ToolStripButton>(panel, "btnAdd").PerformClick(); });
                // The last byte is the XOR of the bytes after AE: 04^04 = 00 for the first frame,
                // 04^05 = 01 here.
                Assert.Equal("AE00040005000001", w.Ui(() => lvCommands.Items[1].SubItems[1].Text));
                // Empty logs show that neither Add wrote to the port; the Send after it shows the
                // port was open all along.
                Assert.Equal("", w.Ui(() => w.Field<frmCommunicationLogs>("m_frmCommunicationLogs").txtCommunicationLogs.Text));
                Assert.Contains("Response OK", w.Send(panel));
            }
        }

        [Fact]
        public void AddListsNothingWhenThePanelRefusesItsInput()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // A working send first shows the port answers, so the empty list below comes from
                // the panel's input check.
                Assert.Contains("Response OK", w.Send(w.Pick("General\\Get Machine ID")));
                Form write = w.Pick("ISO14443A\\Mifare Classic\\Write Block");
                // Blanks are not hex digits either.
                foreach (string strData in new[] { "ZZ", string.Concat(Enumerable.Repeat("F ", 16)) })
                    w.Ui(() => { Field<TextBox>(write, "txtData").Text = strData; Field<ToolStripButton>(write, "btnAdd").PerformClick(); });
                ListView lvCommands = MainWindow.Field<ListView>(w.Field<frmConfigCommand>("m_frmConfigCommand"), "lvCommands");
                Assert.Equal(0, w.Ui(() => lvCommands.Items.Count));
            }
        }
    }
}
