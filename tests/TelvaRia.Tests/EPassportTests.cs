/*
 * Drives the ePassport panels of a MainWindow end to end: each test opens the port, picks panels
 * by their tree path, sets their controls on the UI thread and checks the text that the panel's
 * Send gives back. Authenticate chains Get MRZ into Authenticate, and the tests that read data
 * groups over the reader call it first to open the session those reads depend on. One test skips
 * the reader and calls the DG1 parser directly by reflection. Others wait for results that arrive
 * later, such as the photo window and the Save As dialog. A failed authentication is shown to end
 * the session, after which file reads fail too.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The ePassport panels against the stand-in's test passport: Get MRZ, Basic Access Control
    /// and the files read under secure messaging.
    /// </summary>
    public class EPassportTests
    {
        /// <summary>
        /// Second line of the test passport's machine readable zone, 44 characters: document number
        /// TR4821937 and its check digit 0, nationality UTO, birth date 850714, sex F, expiry
        /// 310302, and at the end the composite check digit 6, which the DG1 test expects reported
        /// as correct.
        /// </summary>
        private const string MRZ2 = "TR48219370UTO8507147F3103027<<<<<<<<<<<<<<06";

        /// <summary>
        /// Shortens MainWindow.Field, which the tests use to reach a panel's control by its field
        /// name.
        /// </summary>
        private static T Field<T>(Form panel, string strName)
        {
            return MainWindow.Field<T>(panel, strName);
        }

        /// <summary>
        /// Get MRZ, then Authenticate with what it copied, over type A or B.
        /// </summary>
        private static string Authenticate(MainWindow w, bool bTypeB)
        {
            // Get MRZ must answer with the zone above, and its reply is what fills the
            // Authenticate panel's fields, as the first test checks afterwards.
            Assert.Contains(MRZ2, w.Send(w.Pick("ePassport\\Get MRZ")));
            Form auth = w.Pick("ePassport\\Authenticate");
            // The radio button is set through w.Ui so the change happens on the UI thread, and it
            // chooses ISO14443 type B or A for the session.
            w.Ui(() => Field<RadioButton>(auth, bTypeB ? "rbISO14443B" : "rbISO14443A").Checked = true);
            // Returns the whole response text, so callers can look for Response OK or Response
            // Fail.
            return w.Send(auth);
        }

        [Fact]
        public void GetMRZFillsAuthenticateWhichOpensTheChip()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("Response OK", Authenticate(w, false));
                Form auth = w.Pick("ePassport\\Authenticate");
                // The fields hold the zone's pieces split out: number TR4821937, birth 85 07 14
                // and expiry 31 03 02, with each two-digit year shown padded to four digits.
                Assert.Equal("TR4821937 0085 07 14 0031 03 02", w.Ui(() => string.Join(" ", new[] { "txtPassportNo", "txtBirthYear", "txtBirthMonth",
                    "txtBirthDay", "txtExpiryYear", "txtExpiryMonth", "txtExpiryDay" }.Select(s => Field<TextBox>(auth, s).Text))));
            }
        }

        [Fact]
        public void EFCOMAndDG1ReadUnderSecureMessaging()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Authenticate(w, false);
                string strCOM = w.Send(w.Pick("ePassport\\EF.COM"));
                Assert.Contains("Tag Data:0107", strCOM);
                // EF.COM lists the groups present by tag, and 6B is the tag shown for DG11.
                Assert.Contains("\t6B: EF.DG11(Additional Personal Detail)", strCOM);
                string strDG1 = w.Send(w.Pick("ePassport\\EF.DG1"));
                Assert.Contains("\t4.Document number\tTR4821937", strDG1);
                // The composite digit 6 from the zone is checked and reported correct.
                Assert.Contains("\t14.Composite\t\t6(Correct)", strDG1);
            }
        }

        [Fact]
        public void DG11AndDG12ReadOverTypeAAndDG13OverTypeB()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Authenticate(w, false);
                // The three files are longer than 127 bytes: their lengths take two bytes, 81 and
                // the length.
                Assert.Contains(" (ZENITH UTOPIA)", w.Send(w.Pick("ePassport\\EF.DG11")));
                Assert.Contains(" (PASSPORT OFFICE ZENITH)", w.Send(w.Pick("ePassport\\EF.DG12")));
                // Authenticating again over type B replaces the type A session before DG13 is
                // read.
                Assert.Contains("Response OK", Authenticate(w, true));
                string strDG13 = w.Send(w.Pick("ePassport\\EF.DG13"));
                Assert.Contains("File Type:Optional Details(6D)", strDG13);
                // 129 is over 127, so this is the two-byte length case that the comment above
                // describes.
                Assert.Contains("All Data Length:129", strDG13);
            }
        }

        [Fact]
        public void DG1ShowsTheZoneOfAnIdentityCardInThreeLinesAndOfAVisaInTwo()
        {
            using (MainWindow w = new MainWindow())
            {
                Form panel = w.Pick("ePassport\\EF.DG1");
                // AnalyzeEFDG1 is private, so it is found by reflection; no port is opened because
                // only the parsing is tested. If the method were missing, GetMethod would return
                // null and the Invoke below would throw.
                MethodInfo fnAnalyze = panel.GetType().GetMethod("AnalyzeEFDG1", BindingFlags.Instance | BindingFlags.NonPublic);
                string[] strCard = { "I<UTOD231458907<<<<<<<<<<<<<<<", "7408122F1204159UTO<<<<<<<<<<<6", "ERIKSSON<<ANNA<MARIA<<<<<<<<<<" };
                string[] strVisa = { "V<UTOERIKSSON<<ANNA<MARIA<<<<<<<<<<<", "L8988901C4XXX4009078F9612109<<<<<<<<" };
                foreach (string[] strLines in new[] { strCard, strVisa })
                {
                    byte[] byZone = Encoding.ASCII.GetBytes(string.Concat(strLines));
                    // Wraps the zone as DG1 TLV: tag 61 and its length, then tag 5F1F and the
                    // zone's own length. The outer length adds 3 for the two tag bytes and one
                    // length byte. The card zone is 90 bytes, giving 61 5D 5F 1F 5A; the visa zone
                    // is 72, giving 61 4B 5F 1F 48. Both fit in one length byte.
                    byte[] byDG1 = new byte[] { 0x61, (byte)(byZone.Length + 3), 0x5F, 0x1F, (byte)byZone.Length }.Concat(byZone).ToArray();
                    // Invoke runs on the UI thread through w.Ui and returns the text that the
                    // panel would show.
                    string strResult = w.Ui(() => (string)fnAnalyze.Invoke(panel, new object[] { byDG1 }));
                    // Each zone line must come back whole, after a tab and on its own line. So the
                    // card's 30-character lines and the visa's 36-character lines are only found
                    // if the parser splits the zone by document type.
                    foreach (string strLine in strLines)
                        Assert.Contains("\t" + strLine + Environment.NewLine, strResult);
                }
            }
        }

        [Fact]
        public void DG2IsReadInPartsAndShownInThePhotoDialog()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Authenticate(w, false);
                Form panel = w.Pick("ePassport\\EF.DG2");
                w.Send(panel);
                // The lambda yields raw only once the Response pane shows data starting 75 82, a
                // tag followed by a two-byte length; until then it yields an empty string.
                string strRaw = w.WaitFor(() => w.Field<frmResponse>("m_frmResponse").txtResponse.Text.Contains("Raw Data:75 82") ? "raw" : "");
                Assert.Equal("raw", strRaw);
                Form photo = null;
                // The photo window opens apart from the response, and the lambda stores it in
                // photo as a side effect of the lookup.
                w.WaitFor(() => (photo = Application.OpenForms.OfType<frmEPassport_Photo>().FirstOrDefault()) == null ? "" : "open");
                Assert.NotNull(photo);
                // The window must show an image and report one image in the group.
                Assert.True(w.Ui(() => Field<PictureBox>(photo, "pictureBox1").Image != null));
                Assert.Equal("Image Count:1", w.Ui(() => Field<Label>(photo, "labDG2_Imgs").Text));
                // A double-click on the face asks where to save it.
                PictureBox picFace = w.Ui(() => Field<PictureBox>(photo, "pictureBox1"));
                // OnDoubleClick is protected, so it is called by reflection. It runs on a separate
                // task because the Save As dialog it opens is modal, and the call does not return
                // until the dialog is closed.
                Task tskSave = Task.Run(() => w.Ui(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picFace, new object[] { EventArgs.Empty })));
                Form dlgSave = null;
                w.WaitFor(() => (dlgSave = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Save As")) == null ? "" : "open");
                Assert.NotNull(dlgSave);
                // Closing the dialog lets the double-click handler return, which the 5-second wait
                // then confirms.
                w.Ui(() => dlgSave.Close());
                Assert.True(tskSave.Wait(5000));
                w.Ui(() => photo.Close());
            }
        }

        [Fact]
        public void AWrongMRZIsRefusedAndThenNoFileIsServed()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form auth = w.Pick("ePassport\\Authenticate");
                // A short number is filled up with '<' to 9 characters; the sample is not the passport.
                w.Ui(() => Field<TextBox>(auth, "txtPassportNo").Text = "1234567");
                Assert.Contains("Response Fail", w.Send(auth));
                Assert.Equal("1234567<<", w.Ui(() => Field<TextBox>(auth, "txtPassportNo").Text));
                // The refused attempt does not block a later correct one: Get MRZ refills the
                // panel and the session opens.
                Assert.Contains("Response OK", Authenticate(w, false));
                // Choosing the second sample changes the zone the panel authenticates with, so the
                // next Send fails.
                w.Ui(() => Field<ToolStripComboBox>(auth, "cboSample").SelectedIndex = 1);
                Assert.Contains("Response Fail", w.Send(w.Pick("ePassport\\Authenticate")));
                // After that failure, the earlier session no longer serves files.
                Assert.Contains("Response Fail", w.Send(w.Pick("ePassport\\EF.DG1")));
                string strDG2 = w.Send(w.Pick("ePassport\\EF.DG2"));
                Assert.Contains("Response Fail", strDG2);
                // DG2 is read in parts, so no part may report OK either.
                Assert.DoesNotContain("Response OK", strDG2);
            }
        }
    }
}
