using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The Mifare Desfire EV1 Application Level and Data Manipulation panels against the
    /// stand-in's Desfire card, in application 010203 (key settings 0F, two keys) authenticated
    /// with its master key 0, which every file's access rights name unless a test changes them.
    /// </summary>
    public class DesfireFileTests
    {
        /// <summary>
        /// Joins two expected lines of the Response pane, so one assertion also checks that they
        /// are adjacent and in that order.
        /// </summary>
        private static readonly string NL = Environment.NewLine;

        /// <summary>
        /// The order matters: the application must exist before it is selected, and authentication
        /// must come last, because selecting the application again ends it (LostAuthentication...
        /// asserts this). Two keys are created so that tests can give access rights to key 1 that
        /// key 0 does not hold.
        /// </summary>
        private static void SelectApplication(MainWindow w)
        {
            w.OpenPort();
            DesfireTests.Create(w, "010203", 0x0F, 2);
            DesfireTests.Select(w, "010203");
            DesfireTests.Authenticate(w, 0, DesfireTests.ZERO_KEY);
        }

        /// <summary>
        /// The job path is relative to ISO14443A\Mifare Desfire EV1. fnFill runs on the panel
        /// before the command is sent, and the returned text is the Response pane.
        /// </summary>
        private static string Run(MainWindow w, string strJob, Action<Form> fnFill = null)
        {
            return DesfireTests.Run(w, strJob, fnFill);
        }

        /// <summary>
        /// Always sets the file number. A second control is set only when strName is given, and
        /// objValue then goes through DesfireTests.Set, so it must be a number for a NumericUpDown
        /// and a string for any other control.
        /// </summary>
        private static string OnFile(MainWindow w, string strJob, int iFileNo, string strName = null, object objValue = null)
        {
            return Run(w, strJob, p => { DesfireTests.Set(p, "nmFileNo", iFileNo); if (strName != null) DesfireTests.Set(p, strName, objValue); });
        }

        /// <summary>
        /// strJob is the job name within Data Manipulation ("Write Data" or "Write Record"), and
        /// strData is the hex text typed into the panel.
        /// </summary>
        private static string Write(MainWindow w, string strJob, int iFileNo, int iOffset, string strData)
        {
            return Run(w, "Data Manipulation\\" + strJob, p => { DesfireTests.Set(p, "nmFileNo", iFileNo); DesfireTests.Set(p, "nmOffset", iOffset); DesfireTests.Set(p, "txtData", strData); });
        }

        /// <summary>
        /// Asks for iLength bytes of the file, starting at byte iOffset.
        /// </summary>
        private static string ReadData(MainWindow w, int iFileNo, int iOffset, int iLength)
        {
            return Run(w, "Data Manipulation\\Read Data", p => { DesfireTests.Set(p, "nmFileNo", iFileNo); DesfireTests.Set(p, "nmOffset", iOffset); DesfireTests.Set(p, "nmLength", iLength); });
        }

        /// <summary>
        /// Asks for iRecords records starting at iOffset. The assertions below show that offset 0
        /// is the newest record and that the pane lists the records it gets oldest first.
        /// </summary>
        private static string ReadRecords(MainWindow w, int iFileNo, int iOffset, int iRecords)
        {
            return Run(w, "Data Manipulation\\Read Records", p => { DesfireTests.Set(p, "nmFileNo", iFileNo); DesfireTests.Set(p, "nmOffset", iOffset); DesfireTests.Set(p, "nmRecords", iRecords); });
        }

        private static string FileSettings(MainWindow w, int iFileNo)
        {
            return Run(w, "Application Level\\Get File Settings", p => DesfireTests.Set(p, "nmFileNo", iFileNo));
        }

        /// <summary>
        /// Returns the pane so that callers can check for NO_CHANGES when nothing is pending.
        /// </summary>
        private static string Commit(MainWindow w)
        {
            return Run(w, "Data Manipulation\\Commit Transaction");
        }

        /// <summary>
        /// Always creates file number 3, which the value tests then address by that number. The
        /// Limited Credit box is a CheckBox, which Set does not handle, so it is ticked directly.
        /// </summary>
        private static string CreateValueFile(MainWindow w, int iLower, int iUpper, int iValue, bool bLimitedCredit)
        {
            return Run(w, "Application Level\\Create Value File", p =>
            {
                DesfireTests.Set(p, "nmFileNo", 3); DesfireTests.Set(p, "nmLowerLimit", iLower); DesfireTests.Set(p, "nmUpperLimit", iUpper);
                DesfireTests.Set(p, "nmValue", iValue); MainWindow.Field<CheckBox>(p, "chkLimitedCredit").Checked = bLimitedCredit;
            });
        }

        [Fact]
        public void StandardDataFileIsListedTakesMemoryAndReadsBackWritesAtOnce()
        {
            using (MainWindow w = new MainWindow())
            {
                SelectApplication(w);
                Assert.Contains("Response OK", Run(w, "Application Level\\Create Standard Data File", p =>
                {
                    DesfireTests.Set(p, "nmFileNo", 1); DesfireTests.Set(p, "nmFileSize", 32); MainWindow.Field<ComboBox>(p, "cbMode").SelectedIndex = 2;
                }));
                Assert.Contains("File No.:1", Run(w, "Application Level\\Get File IDs"));
                Assert.Contains("File Type:Standard Data File" + NL + "Mode:Fully Enciphered", FileSettings(w, 1));
                // In the free-memory check below, 64 is the application's 32 bytes plus 16 for
                // each of its two keys, which gives 7936 − 64 − 32 = 7840.
                Assert.Contains("File Size:32", FileSettings(w, 1));
                // The application takes 32 bytes and 16 a key, the file 32.
                Assert.Contains("Free Memory:" + (7936 - 64 - 32) + " bytes", Run(w, "PICC Level\\Free Memory"));
                // Writes A1B2C3 at offset 4. Reading 5 bytes from offset 3 covers byte 3 (00),
                // bytes 4 to 6 (A1B2C3) and byte 7 (00), giving 00A1B2C300 with no Commit in
                // between.
                Assert.Contains("Response OK", Write(w, "Write Data", 1, 4, "A1B2C3"));
                Assert.Contains("Data:00A1B2C300", ReadData(w, 1, 3, 5));
            }
        }

        [Fact]
        public void BackupDataFileTakesWritesAtCommitTransactionAndDropsThemAtAbortTransaction()
        {
            using (MainWindow w = new MainWindow())
            {
                SelectApplication(w);
                Assert.Contains("Response OK", Run(w, "Application Level\\Create Backup Data File", p => { DesfireTests.Set(p, "nmFileNo", 2); DesfireTests.Set(p, "nmFileSize", 8); }));
                Assert.Contains("File Type:Backup Data File", FileSettings(w, 2));
                // The write is held until Commit, so the read right after it still sees the zeroed
                // file.
                Write(w, "Write Data", 2, 0, "1122");
                Assert.Contains("Data:0000", ReadData(w, 2, 0, 2));
                Assert.Contains("Response OK", Commit(w));
                Assert.Contains("Data:1122", ReadData(w, 2, 0, 2));
                Write(w, "Write Data", 2, 0, "3344");
                // Abort drops the pending 3344, the read still gives the committed 1122, and the
                // Commit after it has nothing to apply.
                Assert.Contains("Response OK", Run(w, "Data Manipulation\\Abort Transaction"));
                Assert.Contains("Data:1122", ReadData(w, 2, 0, 2));
                Assert.Contains("Desfire Error:0C(NO_CHANGES)", Commit(w));
                // Commit keeps the settings that Change File Settings gave the file after the write.
                Write(w, "Write Data", 2, 0, "5566");
                // This runs while the write of 5566 is still pending. The Commit after it must
                // apply the data without bringing back the old read access of 0.
                Run(w, "Application Level\\Change File Settings", p => { DesfireTests.Set(p, "nmFileNo", 2); DesfireTests.Set(p, "nmRead", 1); });
                Commit(w);
                Assert.Contains("Read Access:1", FileSettings(w, 2));
                // Read access 14 is free: the file reads without an authentication.
                Run(w, "Application Level\\Create Backup Data File", p => { DesfireTests.Set(p, "nmFileNo", 7); DesfireTests.Set(p, "nmFileSize", 8); DesfireTests.Set(p, "nmRead", 14); });
                // Selecting the application again ends the authentication, so the read that
                // follows succeeds only because access 14 needs no key.
                DesfireTests.Select(w, "010203");
                Assert.Contains("Data:0000", ReadData(w, 7, 0, 2));
            }
        }

        [Fact]
        public void ValueFileMovesByCreditDebitAndLimitedCreditWithinItsLimits()
        {
            using (MainWindow w = new MainWindow())
            {
                SelectApplication(w);
                // Lower limit 0, upper limit 100, value 10, with limited credit on.
                Assert.Contains("Response OK", CreateValueFile(w, 0, 100, 10, true));
                string strSettings = FileSettings(w, 3);
                Assert.Contains("File Type:Value File", strSettings);
                Assert.Contains("Upper Limit:100" + NL + "Value:10" + NL + "Limited Credit:Enable", strSettings);
                // The credit of 50 stays pending, so Get Value gives 10 until the Commit and 60
                // after it. The debit of 20 then leaves 40.
                Assert.Contains("Response OK", OnFile(w, "Data Manipulation\\Credit", 3, "nmAmount", 50));
                Assert.Contains("Value:10", OnFile(w, "Data Manipulation\\Get Value", 3));
                Commit(w);
                Assert.Contains("Value:60", OnFile(w, "Data Manipulation\\Get Value", 3));
                Assert.Contains("Response OK", OnFile(w, "Data Manipulation\\Debit", 3, "nmAmount", 20));
                Commit(w);
                Assert.Contains("Value:40", OnFile(w, "Data Manipulation\\Get Value", 3));
                // Limited Credit gives back at most what the last Debit took, once.
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", OnFile(w, "Data Manipulation\\Limited Credit", 3, "nmAmount", 21));
                // The last debit took 20, so 21 is refused and exactly 20 is accepted. A second 20
                // is refused, because the allowance is used up even before the Commit.
                Assert.Contains("Response OK", OnFile(w, "Data Manipulation\\Limited Credit", 3, "nmAmount", 20));
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", OnFile(w, "Data Manipulation\\Limited Credit", 3, "nmAmount", 20));
                Commit(w);
                Assert.Contains("Value:60", OnFile(w, "Data Manipulation\\Get Value", 3));
                // After the commit, 60 is back and no debit has come since, so even 1 is refused
                // by Limited Credit.
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", OnFile(w, "Data Manipulation\\Limited Credit", 3, "nmAmount", 1));
                // A credit of 41 would make 101, past the upper limit of 100, and a debit of 61
                // would make −1, below the lower limit of 0.
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", OnFile(w, "Data Manipulation\\Credit", 3, "nmAmount", 41));
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", OnFile(w, "Data Manipulation\\Debit", 3, "nmAmount", 61));
                // Refused changes leave nothing to commit.
                Assert.Contains("Desfire Error:0C(NO_CHANGES)", Commit(w));
            }
        }

        [Fact]
        public void LinearRecordFileTakesOneRecordATransactionUntilFullAndIsCleared()
        {
            using (MainWindow w = new MainWindow())
            {
                SelectApplication(w);
                Assert.Contains("Response OK", Run(w, "Application Level\\Create Linear Record File", p =>
                {
                    // Two-byte records, at most two of them.
                    DesfireTests.Set(p, "nmFileNo", 4); DesfireTests.Set(p, "nmRecordSize", 2); DesfireTests.Set(p, "nmMaxRecords", 2);
                }));
                // Two writes of one transaction fill one record.
                Assert.Contains("Response OK", Write(w, "Write Record", 4, 0, "01"));
                // Offset 1 within the same transaction fills the second byte of the same record,
                // so after the Commit record 0 holds 0102. The next write and Commit fill record 1
                // with 0304.
                Write(w, "Write Record", 4, 1, "02");
                Commit(w);
                Write(w, "Write Record", 4, 0, "0304");
                Commit(w);
                // Both records are full, so the third write is refused. The refused write leaves
                // nothing pending, which is why Abort Transaction answers NO_CHANGES.
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", Write(w, "Write Record", 4, 0, "0506"));
                Assert.Contains("Desfire Error:0C(NO_CHANGES)", Run(w, "Data Manipulation\\Abort Transaction"));
                Assert.Contains("Record 0:0102" + NL + "Record 1:0304", ReadRecords(w, 4, 0, 2));
                Assert.Contains("File Type:Linear Record File", FileSettings(w, 4));
                // Current Record counts the records written so far, here the two committed ones.
                Assert.Contains("Current Record:2", FileSettings(w, 4));
                // Clear Record File is held like a write: the newest record still reads back until
                // the Commit, after which no record is left and any read is out of bounds.
                Assert.Contains("Response OK", OnFile(w, "Data Manipulation\\Clear Record File", 4));
                Assert.Contains("Record 0:0304", ReadRecords(w, 4, 0, 1));
                Commit(w);
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", ReadRecords(w, 4, 0, 1));
            }
        }

        [Fact]
        public void CyclicRecordFileDropsItsOldestRecordWhenFull()
        {
            using (MainWindow w = new MainWindow())
            {
                SelectApplication(w);
                // Three records, one of them kept free for writing.
                Assert.Contains("Response OK", Run(w, "Application Level\\Create Cyclic Record File", p =>
                {
                    // One-byte records. Three writes, each committed, go into a file with room for
                    // three.
                    DesfireTests.Set(p, "nmFileNo", 5); DesfireTests.Set(p, "nmRecordSize", 1); DesfireTests.Set(p, "nmMaxRecords", 3);
                }));
                foreach (string strRecord in new[] { "0A", "0B", "0C" })
                {
                    Write(w, "Write Record", 5, 0, strRecord);
                    Commit(w);
                }
                // 0A has been dropped, leaving 0B and 0C. Offset 1 counts back one from the newest
                // record, 0C, so it reads 0B.
                Assert.Contains("Record 0:0B" + NL + "Record 1:0C", ReadRecords(w, 5, 0, 2));
                Assert.Contains("Record 0:0B", ReadRecords(w, 5, 1, 1));
            }
        }

        [Fact]
        public void ReadRecordsShowsAReplyOfMoreThan255Bytes()
        {
            using (MainWindow w = new MainWindow())
            using (FileStream stmReader = w.OpenPort(true))
            {
                // The panel is used as the test finds it, with only the record count set. The
                // button is pressed on the UI thread, because the test must then write the reply
                // itself instead of waiting in Send.
                Form panel = w.Pick("ISO14443A\\Mifare Desfire EV1\\Data Manipulation\\Read Records");
                w.Ui(() => { DesfireTests.Set(panel, "nmRecords", 3); MainWindow.Field<ToolStripButton>(panel, "btnSendCommmand").PerformClick(); });
                // Three records of 100 bytes: the reply's length takes bytes 1 and 2.
                ReaderTests.Write(stmReader, ReaderTests.Reply(0xBB, 0x01, Enumerable.Repeat((byte)0xAA, 300).ToArray()));
                // The 300 bytes are split over the 3 records asked for, so record 2 is the last
                // 100 bytes, shown as 200 hex digits "A". The pane is polled until that text
                // appears.
                Assert.Contains("Record 2:" + new string('A', 200), w.WaitFor(() => w.Field<frmResponse>("m_frmResponse").txtResponse.Text));
            }
        }

        [Fact]
        public void ChangeFileSettingsMovesTheAccessRightsAndDeleteFileRemovesTheFile()
        {
            using (MainWindow w = new MainWindow())
            {
                SelectApplication(w);
                Run(w, "Application Level\\Create Standard Data File", p => { DesfireTests.Set(p, "nmFileNo", 6); DesfireTests.Set(p, "nmFileSize", 4); });
                Assert.Contains("Response OK", Run(w, "Application Level\\Change File Settings", p =>
                {
                    // Read and read/write access go to key 1, while write access stays with key 0,
                    // the key the session is authenticated with.
                    DesfireTests.Set(p, "nmFileNo", 6); DesfireTests.Set(p, "nmRead", 1); DesfireTests.Set(p, "nmReadWrite", 1);
                }));
                Assert.Contains("Read Access:1" + NL + "Write Access:0" + NL + "Read/Write Access:1", FileSettings(w, 6));
                // Neither read nor read/write names key 0, so the read is refused, while the write
                // succeeds under write access 0.
                Assert.Contains("Desfire Error:AE(AUTHENTICATION_ERROR)", ReadData(w, 6, 0, 4));
                Assert.Contains("Response OK", Write(w, "Write Data", 6, 0, "01"));
                // Once the file is deleted it is missing from Get File IDs, and a read names the
                // missing file instead of an authentication error.
                Assert.Contains("Response OK", OnFile(w, "Application Level\\Delete File", 6));
                Assert.DoesNotContain("File No.:6", Run(w, "Application Level\\Get File IDs"));
                Assert.Contains("Desfire Error:F0(FILE_NOT_FOUND)", ReadData(w, 6, 0, 4));
            }
        }

        [Fact]
        public void LostAuthenticationOutOfRangeAndWrongFilesGiveDesfireErrors()
        {
            using (MainWindow w = new MainWindow())
            {
                SelectApplication(w);
                Run(w, "Application Level\\Create Standard Data File", p => { DesfireTests.Set(p, "nmFileNo", 1); DesfireTests.Set(p, "nmFileSize", 4); });
                // File 1 already exists. File number 32 is refused as a parameter.
                Assert.Contains("Desfire Error:DE(DUPLICATE_ERROR)", Run(w, "Application Level\\Create Standard Data File", p => DesfireTests.Set(p, "nmFileNo", 1)));
                Assert.Contains("Desfire Error:9E(PARAMETER_ERROR)", Run(w, "Application Level\\Create Standard Data File", p => DesfireTests.Set(p, "nmFileNo", 32)));
                // Offset 2 plus length 3 reaches byte 5 of a 4-byte file. Writing 2 bytes at
                // offset 3 does the same.
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", ReadData(w, 1, 2, 3));
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", Write(w, "Write Data", 1, 3, "0102"));
                // Get Value on a data file is a parameter error, and a value file whose lower
                // limit of 10 is above its upper limit of 5 is out of bounds.
                Assert.Contains("Desfire Error:9E(PARAMETER_ERROR)", OnFile(w, "Data Manipulation\\Get Value", 1));
                Assert.Contains("Desfire Error:BE(BOUNDARY_ERROR)", CreateValueFile(w, 10, 5, 7, false));
                CreateValueFile(w, 0, 10, 5, false);
                // File 3 was created with Limited Credit off, so a limited credit is refused
                // outright, not as out of bounds.
                Assert.Contains("Desfire Error:9D(PERMISSION_DENIED)", OnFile(w, "Data Manipulation\\Limited Credit", 3, "nmAmount", 1));
                Assert.Contains("Desfire Error:9E(PARAMETER_ERROR)", Run(w, "Application Level\\Create Cyclic Record File", p => DesfireTests.Set(p, "nmMaxRecords", 1)));
                // Selecting the application again ends the authentication with key 0.
                DesfireTests.Select(w, "010203");
                // The authentication was lost with the select, so both the read and the credit are
                // refused.
                Assert.Contains("Desfire Error:AE(AUTHENTICATION_ERROR)", ReadData(w, 1, 0, 4));
                Assert.Contains("Desfire Error:AE(AUTHENTICATION_ERROR)", OnFile(w, "Data Manipulation\\Credit", 3, "nmAmount", 1));
            }
        }

        [Fact]
        public void DataThatIsNotHexOrOfOddLengthIsNotSent()
        {
            using (MainWindow w = new MainWindow())
            {
                // No application is set up, because no command is expected to reach the card.
                w.OpenPort();
                // An odd count of hex digits, or a character that is not hex, leaves the Response
                // pane empty: the data is not sent.
                Assert.Equal("", Write(w, "Write Data", 1, 0, "123"));
                Assert.Equal("", Write(w, "Write Record", 1, 0, "0G"));
            }
        }
    }
}
