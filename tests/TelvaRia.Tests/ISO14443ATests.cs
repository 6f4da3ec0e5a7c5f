/*
 * Checks the ISO14443A panels of MainWindow against the card that opens with the port. Each test
 * opens the port, picks panels by their tree path, fills controls through w.Ui and compares the
 * text that w.Send returns. The Mifare and Page helpers only pick and fill a panel, so sending it
 * stays in the test. State carries from one Send to the next inside a test, so the order matters:
 * a Halt, a Deselect or a new Get UID changes what the following reads and writes get.
 */
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The ISO14443A panels against the stand-in's card: activation (Get UID, RATS, Halt,
    /// Deselect, APDU), the Mifare Classic blocks and values, Mifare Plus, and the page memory of
    /// the Ultralight, Ultralight C, EV1 and NTag commands.
    /// </summary>
    public class ISO14443ATests
    {
        /// <summary>
        /// Forwards to MainWindow.Field, so these tests can reach a panel's controls by their names
        /// without the class prefix.
        /// </summary>
        private static T Field<T>(Form panel, string strName)
        {
            return MainWindow.Field<T>(panel, strName);
        }

        /// <summary>
        /// Picks the Mifare Classic panel for strJob and sets the block, key type index and key in
        /// one w.Ui call; it does not send. The tests use index 0 and 1 for key A and key B. strKey
        /// goes in as typed, so a key of the wrong length reaches the panel's own check.
        /// </summary>
        private static Form Mifare(MainWindow w, string strJob, int iBlock, int iKeyType, string strKey)
        {
            Form panel = w.Pick("ISO14443A\\Mifare Classic\\" + strJob);
            w.Ui(() =>
            {
                Field<NumericUpDown>(panel, "nmBlock").Value = iBlock;
                Field<ComboBox>(panel, "cboKeyType").SelectedIndex = iKeyType;
                Field<TextBox>(panel, "txtKey").Text = strKey;
            });
            return panel;
        }

        /// <summary>
        /// Picks an ISO14443A page panel by its sub-path and sets the page number. A null strData
        /// leaves txtData untouched, which lets the same helper serve both read and write panels.
        /// </summary>
        private static Form Page(MainWindow w, string strPath, int iPage, string strData = null)
        {
            Form panel = w.Pick("ISO14443A\\" + strPath);
            w.Ui(() =>
            {
                Field<NumericUpDown>(panel, "nmBlock").Value = iPage;
                if (strData != null) Field<TextBox>(panel, "txtData").Text = strData;
            });
            return panel;
        }

        [Fact]
        public void StandardGetUIDRATSAndAPDU()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Assert.Contains is used because the panel prints these values among other
                // response lines.
                Assert.Contains("UID:045A3C128B6180", w.Send(w.Pick("ISO14443A\\Standard\\Get UID")));
                Assert.Contains("ATS:067577810280", w.Send(w.Pick("ISO14443A\\Standard\\RATS")));
                // The panel's APDU selects the payment application (PPSE): its FCI and 9000.
                string strAPDU = w.Send(w.Pick("ISO14443A\\Standard\\APDU(T=CL)"));
                // The pattern needs the FCI template tag 6F at the start of the data and the
                // status word 9000 last before the line break, with any hex digits between.
                Assert.Matches("Data:6F[0-9A-F]*9000\r?\n", strAPDU);
            }
        }

        [Fact]
        public void AnAPDUAnswerLongerThan252BytesIsShown()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("ISO14443A\\Standard\\APDU(T=CL)");
                // The SRTAG's NDEF application and file, then 255 bytes of it: the frame's length
                // takes bytes 1 and 2.
                foreach (string strAPDU in new[] { "00A4040007D276000085010100", "00A4000C020001" })
                {
                    // Each select must succeed before the read, and its whole answer is the status
                    // word 9000.
                    w.Ui(() => Field<TextBox>(panel, "txtAPDU").Text = strAPDU);
                    Assert.Contains("Data:9000", w.Send(panel));
                }
                w.Ui(() => Field<TextBox>(panel, "txtAPDU").Text = "00B00000FF");
                // 00B00000FF is READ BINARY with Le FF, so 255 bytes come back as 510 hex digits
                // (all zeros here) followed by 9000. That is past 252 bytes, the case this test
                // covers.
                Assert.Contains("Data:" + new string('0', 510) + "9000", w.Send(panel));
            }
        }

        [Fact]
        public void HaltAndDeselectTakeTheCardOutUntilTheNextGetUID()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Once Halt succeeds, both RATS and a second Halt get NO_CARD, and only Get UID
                // makes the card answer again.
                Assert.Contains("Response OK", w.Send(w.Pick("ISO14443A\\Standard\\Halt")));
                Assert.Contains("Response Error:05(NO_CARD)", w.Send(w.Pick("ISO14443A\\Standard\\RATS")));
                Assert.Contains("Response Error:05(NO_CARD)", w.Send(w.Pick("ISO14443A\\Standard\\Halt")));
                Assert.Contains("UID:", w.Send(w.Pick("ISO14443A\\Standard\\Get UID")));
                // Deselect takes the card out in the same way, seen here through an NTag page
                // read, and a new Get UID brings reads back.
                Assert.Contains("Response OK", w.Send(w.Pick("ISO14443A\\Standard\\Deselect")));
                Assert.Contains("Response Error:05(NO_CARD)", w.Send(Page(w, "NTag Series\\Read Page", 4)));
                w.Send(w.Pick("ISO14443A\\Standard\\Get UID"));
                Assert.Contains("Response OK", w.Send(Page(w, "NTag Series\\Read Page", 4)));
            }
        }

        [Fact]
        public void MifareClassicWriteReadIncreaseDecrease()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Value 1000 (E8030000) in the value format at block 8, written with key B.
                Form panel = Mifare(w, "Write Block", 8, 1, "FFFFFFFFFFFF");
                // The value layout is the value, its bitwise inverse, the value again, then the
                // address 08, its inverse F7, 08 and F7.
                w.Ui(() => Field<TextBox>(panel, "txtData").Text = "E803000017FCFFFFE803000008F708F7");
                Assert.Contains("Response OK", w.Send(panel));
                Assert.Contains("Data:E803000017FCFFFFE803000008F708F7", w.Send(Mifare(w, "Read Block", 8, 0, "FFFFFFFFFFFF")));

                panel = Mifare(w, "Increase", 8, 0, "FFFFFFFFFFFF");
                w.Ui(() => Field<NumericUpDown>(panel, "nmValue").Value = 234);
                // 1000 + 234 = 1234, which reads back as the signed value.
                Assert.Contains("Value:1234", w.Send(panel));
                panel = Mifare(w, "Decrease", 8, 1, "FFFFFFFFFFFF");
                w.Ui(() => Field<NumericUpDown>(panel, "nmValue").Value = 1300);
                // 1234 - 1300 = -66. Stored little-endian that is BEFFFFFF, and its inverse is
                // 41000000, as the following read shows. The address bytes 08F708F7 stay as they
                // were.
                Assert.Contains("Value:-66", w.Send(panel));
                Assert.Contains("Data:BEFFFFFF41000000BEFFFFFF08F708F7", w.Send(Mifare(w, "Read Block", 8, 0, "FFFFFFFFFFFF")));
            }
        }

        [Fact]
        public void MifareClassicKeysBlocksAndValueFormat()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // A0A1A2A3A4A5 is not yet a key of block 4's sector, so authentication fails.
                // Block 64 is one past the last block, since blocks run 0 to 63.
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(Mifare(w, "Read Block", 4, 0, "A0A1A2A3A4A5")));
                Assert.Contains("Response Error:07(OUT_OF_RANGE)", w.Send(Mifare(w, "Read Block", 64, 0, "FFFFFFFFFFFF")));
                // Block 4 holds no value; block 0 is read only.
                Assert.Contains("Response Error:08(CARD_ERROR)", w.Send(Mifare(w, "Increase", 4, 0, "FFFFFFFFFFFF")));
                Assert.Contains("Response Error:08(CARD_ERROR)", w.Send(Mifare(w, "Write Block", 0, 0, "FFFFFFFFFFFF")));

                // New keys in sector 3's trailer: key A reads as zeros, and the old key fails.
                Form panel = Mifare(w, "Write Block", 15, 0, "FFFFFFFFFFFF");
                // The trailer is key A, the access bytes FF0780 and 69, then key B. Block 15 is
                // the last block of sector 3, which holds blocks 12 to 15.
                w.Ui(() => Field<TextBox>(panel, "txtData").Text = "A0A1A2A3A4A5FF078069B0B1B2B3B4B5");
                Assert.Contains("Response OK", w.Send(panel));
                // The read authenticates with the new key B. The key A part comes back as zeros
                // while the access bytes and key B read as written.
                Assert.Contains("Data:000000000000FF078069B0B1B2B3B4B5", w.Send(Mifare(w, "Read Block", 15, 1, "B0B1B2B3B4B5")));
                // Block 12 is in the same sector as the trailer, so the old key A now fails and
                // only the new one opens it.
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(Mifare(w, "Read Block", 12, 0, "FFFFFFFFFFFF")));
                Assert.Contains("Response OK", w.Send(Mifare(w, "Read Block", 12, 0, "A0A1A2A3A4A5")));

                // A key of 11 digits: the panel sends nothing.
                Assert.Equal("", w.Send(Mifare(w, "Read Block", 12, 0, "A0A1A2A3A4A")));
            }
        }

        [Fact]
        public void MifarePlusTestReadsTheBlockWithTheSectorsAESKey()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("ISO14443A\\Mifare Plus\\Test");
                // Only the block is set, so the panel's own key is used; a different AES key on
                // the next Send fails for the same block.
                w.Ui(() => Field<NumericUpDown>(panel, "nmBlock").Value = 5);
                // The data has the value layout: bytes 4 to 7 are the inverse of bytes 0 to 3, and
                // the address 05 is followed by its inverse FA.
                Assert.Contains("Data:640000009BFFFFFF6400000005FA05FA", w.Send(panel));
                w.Ui(() => Field<TextBox>(panel, "txtKey").Text = "00112233445566778899AABBCCDDEEFF");
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(panel));
            }
        }

        [Fact]
        public void UltralightAndNTagPagesAreOneMemory()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // The NTag and Ultralight panels write and read one page memory, crossing here in
                // both directions.
                Assert.Contains("Response OK", w.Send(Page(w, "NTag Series\\Write Page", 4, "0103A00C")));
                Assert.Contains("Data:0103A00C", w.Send(Page(w, "Mifare Ultralight\\Read Page", 4)));
                Assert.Contains("Response OK", w.Send(Page(w, "Mifare Ultralight\\Write Page", 5, "340300FE")));
                Assert.Contains("Data:340300FE", w.Send(Page(w, "NTag Series\\Read Page", 5)));
                // Page 0 begins with 045A3C, the first three bytes of the UID that Get UID shows.
                Assert.Contains("Data:045A3CEA", w.Send(Page(w, "NTag Series\\Read Page", 0)));

                // Page 48 is past the card, and page 1 refuses writes as a card error. Three bytes
                // are not a four-byte page, so that panel sends nothing.
                Assert.Contains("Response Error:07(OUT_OF_RANGE)", w.Send(Page(w, "Mifare Ultralight\\Read Page", 48)));
                Assert.Contains("Response Error:08(CARD_ERROR)", w.Send(Page(w, "Mifare Ultralight\\Write Page", 1, "00000000")));
                Assert.Equal("", w.Send(Page(w, "NTag Series\\Write Page", 6, "0103A0")));
            }
        }

        [Fact]
        public void UltralightCAuthenticateOpensTheProtectedPages()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Page 40 refuses a write before authentication. The Authenticate panel's own key
                // then opens it for both write and read.
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(Page(w, "Mifare Ultralight C\\Write Page", 40, "11223344")));
                Form panel = w.Pick("ISO14443A\\Mifare Ultralight C\\Authenticate");
                Assert.Contains("Response OK", w.Send(panel));
                Assert.Contains("Response OK", w.Send(Page(w, "Mifare Ultralight C\\Write Page", 40, "11223344")));
                Assert.Contains("Data:11223344", w.Send(Page(w, "Mifare Ultralight C\\Read Page", 40)));
                // Get UID activates the card again, without the authentication.
                w.Send(w.Pick("ISO14443A\\Standard\\Get UID"));
                // The new activation drops the authentication, so page 40 refuses the read until
                // Authenticate is sent again.
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(Page(w, "Mifare Ultralight C\\Read Page", 40)));
                Assert.Contains("Response OK", w.Send(panel));

                // A key other than the card's fails, and that failure also ends the authentication
                // just made, so page 40 is refused once more.
                w.Ui(() => Field<TextBox>(panel, "txtKey").Text = "00000000000000000000000000000000");
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(panel));
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(Page(w, "Mifare Ultralight C\\Read Page", 40)));
            }
        }

        [Fact]
        public void UltralightEV1PasswordWriteAndRead()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("ISO14443A\\Mifare Ultralight EV1\\Authenticate");
                // A wrong password fails. FFFFFFFF succeeds, and the card answers it with PACK
                // 8080.
                w.Ui(() => Field<TextBox>(panel, "txtPassword").Text = "12345678");
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(panel));
                w.Ui(() => Field<TextBox>(panel, "txtPassword").Text = "FFFFFFFF");
                Assert.Contains("PACK:8080", w.Send(panel));
                Assert.Contains("Response OK", w.Send(Page(w, "Mifare Ultralight EV1\\Write Page", 44, "CAFEBABE")));
                Assert.Contains("Data:CAFEBABE", w.Send(Page(w, "Mifare Ultralight EV1\\Read Page", 44)));
                // The page goes in two bytes: 266 is past the card, not page 10.
                Assert.Contains("Response Error:07(OUT_OF_RANGE)", w.Send(Page(w, "Mifare Ultralight EV1\\Read Page", 266)));
                // Halt ends the authentication.
                w.Send(w.Pick("ISO14443A\\Standard\\Halt"));
                // Get UID is needed because Halt leaves the card out. The read of page 44 then
                // fails because the password authentication did not survive the Halt.
                w.Send(w.Pick("ISO14443A\\Standard\\Get UID"));
                Assert.Contains("Response Error:06(AUTHENTICATION_FAIL)", w.Send(Page(w, "Mifare Ultralight EV1\\Read Page", 44)));
            }
        }
    }
}
