/*
 * Exercises the special ISO14443A card panels through a MainWindow. Each test opens the port,
 * fills panel controls on the UI thread and checks the response text for UIDs, stored data and
 * card status words. Write-then-Read pairs show that data reaches the card. Refused inputs are
 * checked with SendRefused, which expects the Response pane to stay empty. Card state carries
 * across panels within one window: a card must be selected by Get UID or Active Card before its
 * other commands work, and one protected file is locked, rekeyed and unlocked in sequence.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The ISO14443A cards of CYTEREN, Innovision, SRTAG, Thailand 7-11 and Pay Wave/Pass, as a
    /// user runs their panels against the reader stand-in.
    /// </summary>
    public class ISO14443ASpecialTests
    {
        private static T Field<T>(Form panel, string strName)
        {
            return MainWindow.Field<T>(panel, strName);
        }

        /// <summary>
        /// Presses Send on a panel whose input it refuses and gives what the Response pane shows
        /// a moment later (the stand-in answers in far less).
        /// </summary>
        private static string SendRefused(MainWindow w, Form panel)
        {
            // The click bypasses w.Send, and the pane is read after a fixed 500 ms. An empty
            // result means the pane held nothing after the press, even in tests where earlier
            // sends filled it.
            w.Ui(() => Field<ToolStripButton>(panel, "btnSendCommmand").PerformClick());
            Thread.Sleep(500);
            return w.Ui(() => w.Field<frmResponse>("m_frmResponse").txtResponse.Text);
        }

        /// <summary>
        /// Adds the ISO14443A branch of the panel tree to the path.
        /// </summary>
        private static Form Pick(MainWindow w, string strPath)
        {
            return w.Pick("ISO14443A\\" + strPath);
        }

        [Fact]
        public void CyterenGetUIDSetAndGetRentalCodeWriteAndReadData()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Get UID reports the card's UID with a type name in parentheses.
                Assert.Contains("UID:2C7E4195(GIGA-TMS)", w.Send(Pick(w, "CYTEREN\\Get UID")));

                // The rental code worked out in the dialog: start date and days.
                Form set = Pick(w, "CYTEREN\\Set Rental Code");
                // btnAC opens the rental-code dialog modally, so the click runs on a separate task
                // while the test finds and fills the dialog.
                Task tskDialog = Task.Run(() => w.Ui(() => Field<ToolStripButton>(set, "btnAC").PerformClick()));
                frmISO14443A_CYTEREN_CalRentalCode dlg = null;
                // Polls every 50 ms up to 100 times, about 5 seconds in all.
                for (int i = 0; i < 100 && dlg == null; i++)
                {
                    Thread.Sleep(50);
                    dlg = w.Ui(() => Application.OpenForms.OfType<frmISO14443A_CYTEREN_CalRentalCode>().FirstOrDefault());
                }
                w.Ui(() =>
                {
                    // Start 2026-12-14 and 45 days give 2612140045: the date as yyMMdd, 261214,
                    // then the days as four digits, 0045.
                    Field<DateTimePicker>(dlg, "dtpStart").Value = new DateTime(2026, 12, 14);
                    Field<NumericUpDown>(dlg, "nmDays").Value = 45;
                    // Accepting closes the dialog and hands the code to the panel's field.
                    dlg.AcceptButton.PerformClick();
                });
                // The click task ends only once the dialog has closed.
                Assert.True(tskDialog.Wait(5000));
                Assert.Equal("2612140045", w.Ui(() => Field<TextBox>(set, "txtData").Text));
                Assert.Contains("Response OK", w.Send(set));
                // The code that was sent is the one read back.
                Assert.Contains("Rental Code:2612140045", w.Send(Pick(w, "CYTEREN\\Get Rental Code")));

                Form write = Pick(w, "CYTEREN\\Write Data");
                // A block here takes 16 bytes, given as 32 hex digits.
                w.Ui(() => { Field<NumericUpDown>(write, "nmBlock").Value = 5; Field<TextBox>(write, "txtData").Text = "01529110E9A61CC35789427C9336AFD3"; });
                Assert.Contains("Response OK", w.Send(write));
                Form read = Pick(w, "CYTEREN\\Read Data");
                w.Ui(() => Field<NumericUpDown>(read, "nmBlock").Value = 5);
                Assert.Contains("Data:01529110E9A61CC35789427C9336AFD3", w.Send(read));
            }
        }

        [Fact]
        public void CyterenRefusesABlockOutOfRangeABadRentalCodeAndShortData()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form read = Pick(w, "CYTEREN\\Read Data");
                // Before Get UID selects the card, it knows no command.
                Assert.Contains("Code:6D00", w.Send(read));
                w.Send(Pick(w, "CYTEREN\\Get UID"));
                read = Pick(w, "CYTEREN\\Read Data");
                w.Ui(() => Field<NumericUpDown>(read, "nmBlock").Value = 16);
                // The first response line is dropped, and the rest must be exactly these two
                // lines, because block 16 is out of range.
                Assert.Equal("Response Error" + Environment.NewLine + "Code:6A83", w.Send(read).Split(new[] { Environment.NewLine }, 2, StringSplitOptions.None)[1]);

                Form set = Pick(w, "CYTEREN\\Set Rental Code");
                // A code with letters and a code of three digits are both refused, and so is a
                // 2-byte block.
                w.Ui(() => Field<TextBox>(set, "txtData").Text = "12345ABCDE");
                Assert.Equal("", SendRefused(w, set));
                w.Ui(() => Field<TextBox>(set, "txtData").Text = "123");
                Assert.Equal("", SendRefused(w, set));
                Form write = Pick(w, "CYTEREN\\Write Data");
                w.Ui(() => Field<TextBox>(write, "txtData").Text = "0102");
                Assert.Equal("", SendRefused(w, write));
                // None of the refused inputs reached the card, so the rental code is still all
                // zeros.
                Assert.Contains("Rental Code:0000000000", w.Send(Pick(w, "CYTEREN\\Get Rental Code")));
            }
        }

        [Fact]
        public void InnovisionGetUIDWriteAndReadData()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("UID:3B6C1A00005209", w.Send(Pick(w, "Innovision\\Get UID")));
                Form write = Pick(w, "Innovision\\Write Data");
                // A block on this card takes 8 bytes, 16 hex digits.
                w.Ui(() => { Field<NumericUpDown>(write, "nmBlock").Value = 12; Field<TextBox>(write, "txtData").Text = "A1B2C3D4E5F60718"; });
                Assert.Contains("Response OK", w.Send(write));
                Form read = Pick(w, "Innovision\\Read Data");
                w.Ui(() => Field<NumericUpDown>(read, "nmBlock").Value = 12);
                Assert.Contains("Data:A1B2C3D4E5F60718", w.Send(read));
            }
        }

        [Fact]
        public void InnovisionRefusesTheUIDBlockABlockOutOfRangeAndShortData()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form write = Pick(w, "Innovision\\Write Data");
                w.Ui(() => Field<NumericUpDown>(write, "nmBlock").Value = 0);
                // Block 0 is refused by the card and block 15 is out of range, each with its own
                // error code.
                Assert.Contains("Response Error:08(CARD_ERROR)", w.Send(write));
                w.Ui(() => Field<NumericUpDown>(write, "nmBlock").Value = 15);
                Assert.Contains("Response Error:07(OUT_OF_RANGE)", w.Send(write));
                w.Ui(() => { Field<NumericUpDown>(write, "nmBlock").Value = 1; Field<TextBox>(write, "txtData").Text = "A1B2C3"; });
                // Three bytes are too short for a block, so nothing is sent, and block 1 then
                // reads back as zeros.
                Assert.Equal("", SendRefused(w, write));
                Form read = Pick(w, "Innovision\\Read Data");
                w.Ui(() => Field<NumericUpDown>(read, "nmBlock").Value = 1);
                Assert.Contains("Data:0000000000000000", w.Send(read));
            }
        }

        [Fact]
        public void SrtagActiveCardSelectFileWriteAndReadData()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("UID:045A3C128B6180", w.Send(Pick(w, "SRTAG\\Active Card")));
                Form select = Pick(w, "SRTAG\\Select File");
                // Select File with the panel's starting ID succeeds, and Read Data with its
                // starting offset and length returns that file's bytes.
                Assert.Contains("Response OK", w.Send(select));
                Form read = Pick(w, "SRTAG\\Read Data");
                Assert.Contains("Data:000F2000F600F604060001010000", w.Send(read));

                select = Pick(w, "SRTAG\\Select File");
                w.Ui(() => Field<TextBox>(select, "txtFileID").Text = "0001");
                Assert.Contains("Response OK", w.Send(select));
                Form write = Pick(w, "SRTAG\\Write Data");
                // Writes six bytes at offset 2 of file 0001; the text is hex with spaces between
                // the bytes.
                w.Ui(() => { Field<NumericUpDown>(write, "nmOffset").Value = 2; Field<RichTextBox>(write, "txtCommand").Text = "D1 01 02 54 68 69"; });
                Assert.Contains("Response OK", w.Send(write));
                read = Pick(w, "SRTAG\\Read Data");
                w.Ui(() => { Field<NumericUpDown>(read, "nmOffset").Value = 0; Field<NumericUpDown>(read, "nmLength").Value = 9; });
                // Nine bytes from offset 0: two zero bytes left untouched, the six written, then
                // one more zero, so 2 + 6 + 1 = 9.
                Assert.Contains("Data:0000D10102546869" + "00", w.Send(read));
            }
        }

        [Fact]
        public void SrtagNdefAuthenticationLockChangeKeyAndUnlock()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                w.Send(Pick(w, "SRTAG\\Active Card"));
                Form select = Pick(w, "SRTAG\\Select File");
                w.Ui(() => Field<TextBox>(select, "txtFileID").Text = "0001");
                w.Send(select);

                Form auth = Pick(w, "SRTAG\\NDEF\\Authentication");
                // Authentication is accepted with the panel's inputs as it opens.
                Assert.Contains("Response OK", w.Send(auth));
                Form lck = Pick(w, "SRTAG\\NDEF\\Lock");
                // Access choice 0 locks reading, as the later read shows.
                w.Ui(() => Field<ComboBox>(lck, "cboAccess").SelectedIndex = 0);
                Assert.Contains("Response OK", w.Send(lck));
                Form key = Pick(w, "SRTAG\\NDEF\\Change Key");
                w.Ui(() => { Field<ComboBox>(key, "cboPassword").SelectedIndex = 0; Field<TextBox>(key, "txtPassword").Text = "01529110E9A61CC35789427C9336AFD3"; });
                // Password choice 0 receives the new 16-byte key.
                Assert.Contains("Response OK", w.Send(key));

                // A new session: reading the read-locked file asks for the new read password.
                w.Send(Pick(w, "SRTAG\\Active Card"));
                select = Pick(w, "SRTAG\\Select File");
                w.Send(select);
                Form read = Pick(w, "SRTAG\\Read Data");
                w.Ui(() => Field<NumericUpDown>(read, "nmLength").Value = 2);
                // The locked read is refused with 6982 until the password is given.
                Assert.Contains("Error Code:6982", w.Send(read));
                auth = Pick(w, "SRTAG\\NDEF\\Authentication");
                w.Ui(() => Field<ComboBox>(auth, "cboPassword").SelectedIndex = 0);
                // The panel's earlier password text no longer matches, so authentication gets
                // 6300.
                Assert.Contains("Error Code:6300", w.Send(auth));
                w.Ui(() => Field<TextBox>(auth, "txtPassword").Text = "01529110E9A61CC35789427C9336AFD3");
                Assert.Contains("Response OK", w.Send(auth));
                read = Pick(w, "SRTAG\\Read Data");
                // With the new read password, the two requested bytes come back.
                Assert.Contains("Data:0000", w.Send(read));

                // Unlock wants the write password first.
                Form unlock = Pick(w, "SRTAG\\NDEF\\Unlock");
                w.Ui(() => Field<ComboBox>(unlock, "cboAccess").SelectedIndex = 0);
                Assert.Contains("Error Code:6982", w.Send(unlock));
                auth = Pick(w, "SRTAG\\NDEF\\Authentication");
                // Password choice 1 is the write password, and after it the same Unlock is
                // accepted.
                w.Ui(() => { Field<ComboBox>(auth, "cboPassword").SelectedIndex = 1; Field<TextBox>(auth, "txtPassword").Text = "00000000000000000000000000000000"; });
                w.Send(auth);
                unlock = Pick(w, "SRTAG\\NDEF\\Unlock");
                Assert.Contains("Response OK", w.Send(unlock));
            }
        }

        [Fact]
        public void SrtagRefusesAnUnknownFileAnOffsetOutOfRangeAndBadHex()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                w.Send(Pick(w, "SRTAG\\Active Card"));
                Form select = Pick(w, "SRTAG\\Select File");
                w.Ui(() => Field<TextBox>(select, "txtFileID").Text = "1234");
                // An unknown file ID fails with 6A82.
                Assert.Contains("Response Fail" + Environment.NewLine + "Error Code:6A82", w.Send(select));
                w.Ui(() => Field<TextBox>(select, "txtFileID").Text = "00G1");
                // A non-hex ID is refused in the panel.
                Assert.Equal("", SendRefused(w, select));
                w.Ui(() => Field<TextBox>(select, "txtFileID").Text = "0001");
                w.Send(select);
                Form read = Pick(w, "SRTAG\\Read Data");
                w.Ui(() => Field<NumericUpDown>(read, "nmOffset").Value = 250);
                // Offset 250 in the selected file is out of range and gets 6B00.
                Assert.Contains("Error Code:6B00", w.Send(read));
                Form write = Pick(w, "SRTAG\\Write Data");
                w.Ui(() => Field<RichTextBox>(write, "txtCommand").Text = "123");
                // Odd-length hex and a non-hex digit are both refused before sending.
                Assert.Equal("", SendRefused(w, write));
                w.Ui(() => Field<RichTextBox>(write, "txtCommand").Text = "0G01");
                Assert.Equal("", SendRefused(w, write));
            }
        }

        [Fact]
        public void Thailand711ShowsTheCardNumber()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // One Send reads the card in the field and shows its card number.
                Assert.Contains("Card ID:97110002546830912", w.Send(Pick(w, "Special\\Thailand 7-11")));
            }
        }

        [Fact]
        public void PayWaveShowsTheCardTypeNumberExpiryAndName()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // One Send reads the card, and the response carries its type, number, expiry as
                // MM/YY and cardholder name.
                string strResponse = w.Send(Pick(w, "Special\\Pay Wave/Pass"));
                Assert.Contains("Card Type:VISA CREDIT", strResponse);
                Assert.Contains("Card ID:4761739001010119", strResponse);
                Assert.Contains("Expiry Date:12/28(MM/YY)", strResponse);
                Assert.Contains("Name:CARDHOLDER/TEST", strResponse);
            }
        }
    }
}
