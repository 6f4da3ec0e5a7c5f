/*
 * Checks the ISO15693 panels of MainWindow against the tag on the opened port. The SendBlock and
 * Write helpers pick a panel, set the block (and the data for writes) through w.Ui, then send it.
 * When a panel is expected to send nothing, the tests click its button, wait a fixed time and
 * check that the response box stays empty, since no reply would end a w.Send. One test opens the
 * port with the reader end exposed and writes the tag's reply itself.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The ISO15693 panels against the stand-in's tag: UID, blocks with lock bits, the quiet state
    /// and the ST M24LR energy-harvesting register.
    /// </summary>
    public class ISO15693Tests
    {
        private static T Field<T>(Form panel, string strName)
        {
            return MainWindow.Field<T>(panel, strName);
        }

        /// <summary>
        /// Picks the panel at strPath, sets nmBlock and returns the reply. It serves Read Block,
        /// Lock Block and Get Block Security Status.
        /// </summary>
        private static string SendBlock(MainWindow w, string strPath, int iBlock)
        {
            Form panel = w.Pick(strPath);
            w.Ui(() => Field<NumericUpDown>(panel, "nmBlock").Value = iBlock);
            return w.Send(panel);
        }

        /// <summary>
        /// Picks Write Block, sets the block and data in one w.Ui call, then sends.
        /// </summary>
        private static string Write(MainWindow w, int iBlock, string strData)
        {
            Form panel = w.Pick("ISO15693\\Standard\\Write Block");
            w.Ui(() => { Field<NumericUpDown>(panel, "nmBlock").Value = iBlock; Field<TextBox>(panel, "txtData").Text = strData; });
            return w.Send(panel);
        }

        [Fact]
        public void GetUIDAndStayQuietWhichSilencesTheTagUntilTheNextGetUID()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("UID:E0022200415C3A17", w.Send(w.Pick("ISO15693\\Standard\\Get UID")));
                Assert.Contains("Response OK", w.Send(w.Pick("ISO15693\\Standard\\Stay Quiet")));
                // After Stay Quiet, a block read gets NO_CARD until Get UID is sent again.
                Assert.Contains("Response Error:05(NO_CARD)", SendBlock(w, "ISO15693\\Standard\\Read Block", 0));
                w.Send(w.Pick("ISO15693\\Standard\\Get UID"));
                Assert.Contains("Block 0 :00000000", SendBlock(w, "ISO15693\\Standard\\Read Block", 0));
            }
        }

        [Fact]
        public void ReadBlockAndReadMultipleBlockGiveBackWhatWriteBlockWrote()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("Response OK", Write(w, 5, "0A1B2C3D"));
                Assert.Contains("Response OK", Write(w, 6, "11223344"));
                Assert.Contains("Block 5 :0A1B2C3D", SendBlock(w, "ISO15693\\Standard\\Read Block", 5));

                Form panel = w.Pick("ISO15693\\Standard\\Read Multiple Block");
                // Start 4 with count 3 reads blocks 4, 5 and 6. Block 4 was never written and
                // reads zeros.
                w.Ui(() => { Field<NumericUpDown>(panel, "nmStartBlock").Value = 4; Field<NumericUpDown>(panel, "nmBlocks").Value = 3; });
                string strRead = w.Send(panel);
                Assert.Contains("Block 4 :00000000", strRead);
                Assert.Contains("Block 5 :0A1B2C3D", strRead);
                Assert.Contains("Block 6 :11223344", strRead);

                // Data that is short or not hex writes nothing over block 5.
                foreach (string strData in new[] { "0A1B", "0A1B2C3G" })
                {
                    Form write = w.Pick("ISO15693\\Standard\\Write Block");
                    // The button is clicked directly because a refused input brings no reply for
                    // w.Send to wait on. The pause after the loop covers both clicks.
                    w.Ui(() => { Field<NumericUpDown>(write, "nmBlock").Value = 5; Field<TextBox>(write, "txtData").Text = strData; Field<ToolStripButton>(write, "btnSendCommmand").PerformClick(); });
                }
                Thread.Sleep(300);
                Assert.Contains("Block 5 :0A1B2C3D", SendBlock(w, "ISO15693\\Standard\\Read Block", 5));
            }
        }

        [Fact]
        public void ReadMultipleBlockShowsTheBlocksTheTagReturns()
        {
            using (MainWindow w = new MainWindow())
            using (FileStream stmReader = w.OpenPort(true))
            {
                Form panel = w.Pick("ISO15693\\Standard\\Read Multiple Block");
                w.Ui(() => { Field<NumericUpDown>(panel, "nmStartBlock").Value = 4; Field<NumericUpDown>(panel, "nmBlocks").Value = 4; });
                w.Ui(() => Field<ToolStripButton>(panel, "btnSendCommmand").PerformClick());
                // Asked for four blocks, the tag gives two.
                ReaderTests.Write(stmReader, ReaderTests.Reply(0x04, 0x01, 1, 2, 3, 4, 5, 6, 7, 8));
                string strRead = w.WaitFor(() => w.Field<frmResponse>("m_frmResponse").txtResponse.Text);
                Assert.Contains("Block 4 :01020304" + System.Environment.NewLine + "Block 5 :05060708", strRead);
                Assert.DoesNotContain("Block 6", strRead);
            }
        }

        [Fact]
        public void LockBlockShowsInTheSecurityStatusAndTheBlockRefusesWrites()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Write(w, 3, "CAFE0001");
                // Block 3 starts unlocked; after Lock Block it reports Lock, while block 4 stays
                // unlocked.
                Assert.Contains("Status:Not Lock", SendBlock(w, "ISO15693\\Standard\\Get Block Security Status", 3));
                Assert.Contains("Response OK", SendBlock(w, "ISO15693\\Standard\\Lock Block", 3));
                Assert.Contains("Status:Lock", SendBlock(w, "ISO15693\\Standard\\Get Block Security Status", 3));
                Assert.Contains("Status:Not Lock", SendBlock(w, "ISO15693\\Standard\\Get Block Security Status", 4));

                // A locked block refuses both a write and a second lock as a card error, and its
                // data stays CAFE0001.
                Assert.Contains("Response Error:08(CARD_ERROR)", Write(w, 3, "00000000"));
                Assert.Contains("Response Error:08(CARD_ERROR)", SendBlock(w, "ISO15693\\Standard\\Lock Block", 3));
                Assert.Contains("Block 3 :CAFE0001", SendBlock(w, "ISO15693\\Standard\\Read Block", 3));
            }
        }

        [Fact]
        public void BlocksPastTheLastAreOutOfRange()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Block 64 is one past the last block 63. Write and Lock Block are refused the
                // same way.
                Assert.Contains("Response Error:07(OUT_OF_RANGE)", SendBlock(w, "ISO15693\\Standard\\Read Block", 64));
                Assert.Contains("Response Error:07(OUT_OF_RANGE)", Write(w, 300, "01020304"));
                Assert.Contains("Response Error:07(OUT_OF_RANGE)", SendBlock(w, "ISO15693\\Standard\\Lock Block", 64));

                Form panel = w.Pick("ISO15693\\Standard\\Read Multiple Block");
                // Starting at 62 with 3 blocks covers 62, 63 and 64. Because block 64 is out, the
                // whole command is refused.
                w.Ui(() => { Field<NumericUpDown>(panel, "nmStartBlock").Value = 62; Field<NumericUpDown>(panel, "nmBlocks").Value = 3; });
                Assert.Contains("Response Error:07(OUT_OF_RANGE)", w.Send(panel));
            }
        }

        [Fact]
        public void WriteEHSetsTheRegisterAndSendsNothingForAnInputNotOneByte()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("ISO15693\\ST M24LR\\Write EH");
                // Sent as it opens, the panel reports FC. Lowercase 3d is accepted and shown as
                // 3D.
                Assert.Contains("EH Config:FC", w.Send(panel));
                w.Ui(() => Field<TextBox>(panel, "txtEH").Text = "3d");
                Assert.Contains("EH Config:3D", w.Send(panel));

                // A single hex digit is not one byte, so nothing is sent and the response box
                // stays empty after the pause.
                w.Ui(() => Field<TextBox>(panel, "txtEH").Text = "F");
                w.Ui(() => Field<ToolStripButton>(panel, "btnSendCommmand").PerformClick());
                Thread.Sleep(300);
                Assert.Equal("", w.Ui(() => w.Field<frmResponse>("m_frmResponse").txtResponse.Text));
            }
        }
    }
}
