using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The Mifare Desfire EV1 Security Level and PICC Level panels against the stand-in's Desfire
    /// card: a fresh card has only the PICC, its master key all zero and key settings 0F.
    /// </summary>
    public class DesfireTests
    {
        /// <summary>
        /// 32 hex digits, one 16-byte key. It is passed for any key that a test has not changed.
        /// </summary>
        internal const string ZERO_KEY = "00000000000000000000000000000000";

        /// <summary>
        /// Picks the job under ISO14443A → Mifare Desfire EV1, fills the panel on the UI thread
        /// and presses Send Command; returns the Response pane.
        /// </summary>
        internal static string Run(MainWindow w, string strJob, Action<Form> fnFill = null)
        {
            // The panel found by Pick is filled on the UI thread, because its controls belong to
            // that thread. Send then presses Send Command and gives back the Response pane text,
            // which is empty when the panel sends nothing.
            Form panel = w.Pick("ISO14443A\\Mifare Desfire EV1\\" + strJob);
            if (fnFill != null) w.Ui(() => fnFill(panel));
            return w.Send(panel);
        }

        internal static void Set(Form panel, string strName, object objValue)
        {
            // Finds the control by its field name. A NumericUpDown takes the value through
            // Convert.ToDecimal, so ints work. Any other control takes Text, and a value that is
            // not a string fails the cast. CheckBoxes and ComboBoxes are set by the callers
            // themselves.
            Control ctl = MainWindow.Field<Control>(panel, strName);
            if (ctl is NumericUpDown) ((NumericUpDown)ctl).Value = Convert.ToDecimal(objValue);
            else ctl.Text = (string)objValue;
        }

        internal static string Authenticate(MainWindow w, int iKeyNo, string strKey)
        {
            return Run(w, "Security Level\\Authenticate", p => { Set(p, "nmKeyNo", iKeyNo); Set(p, "txtKey", strKey); });
        }

        internal static string Select(MainWindow w, string strAID)
        {
            return Run(w, "PICC Level\\Select Application", p => Set(p, "txtAID", strAID));
        }

        /// <summary>
        /// iKeySettings goes to the key settings control and iKeys to the number of keys. Free
        /// memory falls by 32 bytes for the application plus 16 for each key.
        /// </summary>
        internal static string Create(MainWindow w, string strAID, int iKeySettings, int iKeys)
        {
            return Run(w, "PICC Level\\Create Application", p => { Set(p, "txtAID", strAID); Set(p, "nmKeySettings", iKeySettings); Set(p, "nmKeys", iKeys); });
        }

        [Fact]
        public void GetVersionFreeMemoryAndGetKeySettingsReadTheFreshCard()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                string strVersion = Run(w, "PICC Level\\Get Version");
                Assert.Contains("Hardware Vendor ID:04", strVersion);
                Assert.Contains("Software Version:1.4", strVersion);
                Assert.Contains("Hardware Storage Size:8192 bytes", strVersion);
                Assert.Contains("UID:045A3C128B6180", strVersion);
                // A fresh card reports 7936 bytes free. The other tests compute their expected
                // free memory from this figure.
                Assert.Contains("Response OK" + Environment.NewLine + "Free Memory:7936 bytes", Run(w, "PICC Level\\Free Memory"));
                string strSettings = Run(w, "PICC Level\\Get Key Settings");
                Assert.Contains("Key Settings:0F" + Environment.NewLine + "Change Key Access Right:0", strSettings);
                Assert.Contains("Allow master key change:Enable", strSettings);
                Assert.Contains("Number of Keys:1", strSettings);
            }
        }

        [Fact]
        public void CreateApplicationIsListedByGetApplicationIDsAndTakesFreeMemory()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // 112233 with 3 keys takes 32 + 48 = 80 bytes, and A1B2C3 with 1 key takes 32 + 16
                // = 48, leaving 7936 − 128 = 7808.
                Assert.Contains("Response OK", Create(w, "112233", 0x0F, 3));
                Assert.Contains("Response OK", Create(w, "A1B2C3", 0x0F, 1));
                Assert.Contains("AID:112233" + Environment.NewLine + "AID:A1B2C3", Run(w, "PICC Level\\Get Application IDs"));
                // 32 bytes an application and 16 a key.
                Assert.Contains("Free Memory:" + (7936 - 80 - 48) + " bytes", Run(w, "PICC Level\\Free Memory"));
            }
        }

        [Fact]
        public void DeleteApplicationAndFormatPICCNeedThePICCMasterKey()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Create(w, "112233", 0x0F, 1);
                Create(w, "445566", 0x0F, 1);
                // Without the PICC master key, the reader's status line shows 15 (DESFIRE_ERROR)
                // for the delete, and Format PICC names the card's AE error.
                Assert.Contains("Response Error:15(DESFIRE_ERROR)", Run(w, "PICC Level\\Delete Application", p => Set(p, "txtAID", "112233")));
                Assert.Contains("Desfire Error:AE(AUTHENTICATION_ERROR)", Run(w, "PICC Level\\Format PICC"));
                Assert.Contains("Response OK", Authenticate(w, 0, ZERO_KEY));
                Assert.Contains("Response OK", Run(w, "PICC Level\\Delete Application", p => Set(p, "txtAID", "112233")));
                Assert.DoesNotContain("112233", Run(w, "PICC Level\\Get Application IDs"));
                // An AID that is not all hex deletes nothing.
                Create(w, "445500", 0x0F, 1);
                // The non-hex AID is typed and sent by pressing the button directly, not through
                // Run. The 300 ms pause gives the click time to be handled before Get Application
                // IDs checks that 445500 is still listed.
                Form delete = w.Pick("ISO14443A\\Mifare Desfire EV1\\PICC Level\\Delete Application");
                w.Ui(() => { Set(delete, "txtAID", "4455ZZ"); MainWindow.Field<ToolStripButton>(delete, "btnSendCommmand").PerformClick(); });
                Thread.Sleep(300);
                Assert.Contains("445500", Run(w, "PICC Level\\Get Application IDs"));
                // Formatting with the PICC master key removes every application and gives back all
                // 7936 bytes.
                Assert.Contains("Response OK", Run(w, "PICC Level\\Format PICC"));
                Assert.DoesNotContain("AID:", Run(w, "PICC Level\\Get Application IDs"));
                Assert.Contains("Free Memory:7936 bytes", Run(w, "PICC Level\\Free Memory"));
            }
        }

        [Fact]
        public void ChangeKeyInASelectedApplicationAndReadItsKeyVersion()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Create(w, "010203", 0x0F, 2);
                Assert.Contains("Response OK", Select(w, "010203"));
                Assert.Contains("Response OK", Authenticate(w, 0, ZERO_KEY));
                // Authenticated with key 0 of 010203, key 1 is changed by giving its current old
                // key. It then reports version 05 and accepts the new key for authentication.
                Assert.Contains("Response OK", Run(w, "Security Level\\Change Key", p =>
                {
                    Set(p, "nmKeyNo", 1); Set(p, "txtOldKey", ZERO_KEY); Set(p, "txtNewKey", "00112233445566778899AABBCCDDEEFF"); Set(p, "nmKeyVersion", 0x05);
                }));
                Assert.Contains("Key Version:05", Run(w, "Security Level\\Key Version", p => Set(p, "nmKeyNo", 1)));
                Assert.Contains("Response OK", Authenticate(w, 1, "00112233445566778899AABBCCDDEEFF"));
            }
        }

        [Fact]
        public void ChangeMasterKeyChangesThePICCMasterKeyAndItsVersion()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Authenticate(w, 0, ZERO_KEY);
                // With nothing selected, the authentication with key 0 is on the PICC, so the
                // change applies to the PICC master key. After it the zero key fails, while the
                // new key and version 02 are accepted.
                Assert.Contains("Response OK", Run(w, "Security Level\\Change Master Key", p => { Set(p, "txtNewKey", "A0A1A2A3A4A5A6A7A8A9AAABACADAEAF"); Set(p, "nmKeyVersion", 0x02); }));
                Assert.Contains("Desfire Error:AE(AUTHENTICATION_ERROR)", Authenticate(w, 0, ZERO_KEY));
                Assert.Contains("Response OK", Authenticate(w, 0, "A0A1A2A3A4A5A6A7A8A9AAABACADAEAF"));
                Assert.Contains("Key Version:02", Run(w, "Security Level\\Key Version", p => Set(p, "nmKeyNo", 0)));
            }
        }

        [Fact]
        public void ChangeKeySettingsTakesAwayFreeDirectoryListAccess()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Authenticate(w, 0, ZERO_KEY);
                // Clearing the third condition turns key settings 0F into 0D, which clears the bit
                // of value 02. Selecting 000000 then ends the authentication, and Get Application
                // IDs is refused without it.
                Assert.Contains("Response OK", Run(w, "Security Level\\Change Key Settings", p => MainWindow.Field<CheckBox>(p, "chkCondition3").Checked = false));
                Assert.Contains("Key Settings:0D", Run(w, "PICC Level\\Get Key Settings"));
                Select(w, "000000");
                Assert.Contains("Desfire Error:AE(AUTHENTICATION_ERROR)", Run(w, "PICC Level\\Get Application IDs"));
            }
        }

        [Fact]
        public void WrongKeysUnknownKeysAndApplicationsAndLostAuthenticationGiveDesfireErrors()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // A wrong key fails authentication. Key 5 does not exist, because the PICC has
                // only one key, and 999999 was never created.
                Assert.Contains("Desfire Error:AE(AUTHENTICATION_ERROR)", Authenticate(w, 0, "000000000000000000000000000000FF"));
                Assert.Contains("Desfire Error:40(NO_SUCH_KEY)", Authenticate(w, 5, ZERO_KEY));
                Assert.Contains("Desfire Error:A0(APPLICATION_NOT_FOUND)", Select(w, "999999"));
                Create(w, "010203", 0x0F, 2);
                // Creating 010203 a second time is refused as a duplicate.
                Assert.Contains("Desfire Error:DE(DUPLICATE_ERROR)", Create(w, "010203", 0x0F, 2));
                Select(w, "010203");
                Authenticate(w, 0, ZERO_KEY);
                // A key other than the authenticated one needs its right old key.
                Assert.Contains("Desfire Error:1E(INTEGRITY_ERROR)", Run(w, "Security Level\\Change Key", p =>
                {
                    // The new key is never written, because the old key given for key 1 does not
                    // match its current one.
                    Set(p, "nmKeyNo", 1); Set(p, "txtOldKey", "11111111111111111111111111111111"); Set(p, "txtNewKey", ZERO_KEY);
                }));
                // Selecting an application, even the same one, ends the authentication.
                Select(w, "010203");
                // Change Master Key needs the authentication that the select has just ended.
                Assert.Contains("Desfire Error:AE(AUTHENTICATION_ERROR)", Run(w, "Security Level\\Change Master Key", p => Set(p, "txtNewKey", ZERO_KEY)));
            }
        }

        [Fact]
        public void AKeyOrAIDOfTheWrongLengthOrNotHexIsNotSent()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // 31 hex digits are one short of a key and are not sent. The same holds for an AID
                // with a non-hex character. 000000 is accepted without any application being
                // created.
                Assert.Equal("", Authenticate(w, 0, "0000000000000000000000000000000"));
                Assert.Equal("", Select(w, "01020G"));
                Assert.Contains("Response OK", Select(w, "000000"));
            }
        }
    }
}
