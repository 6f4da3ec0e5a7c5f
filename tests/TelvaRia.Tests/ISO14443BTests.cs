/*
 * Checks the ISO14443B, Felica and PicoTag panels of MainWindow against the cards on the opened
 * port. Tests go through the Send helper, which picks a panel by path, optionally fills it, and
 * returns the reply text. Some sequences depend on order: a Deselect silences the card until Get
 * UID, and Japan Driver License reads need the right PIN accepted first. Replies that arrive in
 * parts or open a dialog (Read Data, Read Photo) are polled with w.WaitFor instead of read from
 * one Send.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The ISO14443B family (Standard, Cepas, SRI, Japan Driver License, Pay Wave/Pass), Felica and
    /// PicoTag against the stand-in's cards.
    /// </summary>
    public class ISO14443BTests
    {
        /// <summary>
        /// Forwards to MainWindow.Field so the lambdas below can name a panel's controls directly.
        /// </summary>
        private static T Field<T>(Form panel, string strName)
        {
            return MainWindow.Field<T>(panel, strName);
        }

        /// <summary>
        /// Picks the panel at strPath and runs fnFill on it through w.Ui when one is given, then
        /// sends it and returns the reply. With no fnFill the panel's own defaults are sent.
        /// </summary>
        private static string Send(MainWindow w, string strPath, Action<Form> fnFill = null)
        {
            Form panel = w.Pick(strPath);
            if (fnFill != null) w.Ui(() => fnFill(panel));
            return w.Send(panel);
        }

        [Fact]
        public void StandardGetUIDAndAPDU()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("UID:3A915C07", Send(w, "ISO14443B\\Standard\\Get UID"));
                // The panel's default APDU selects the payment directory: its answer ends in 9000.
                string strAnswer = Send(w, "ISO14443B\\Standard\\APDU(T=CL)");
                // The pattern checks, in this order, the FCI tag 6F, the directory name bytes, the
                // application identifier A0000000031010 and a final 9000.
                Assert.Matches("Data:6F[0-9A-F]*325041592E5359532E4444463031[0-9A-F]*A0000000031010[0-9A-F]*9000", strAnswer);
                // 0084000008 is GET CHALLENGE. The card answers only 6D00, the ISO 7816 status
                // word for an instruction it does not support.
                Assert.Contains("Data:6D00", Send(w, "ISO14443B\\Standard\\APDU(T=CL)", p => Field<TextBox>(p, "txtAPDU").Text = "0084000008"));
            }
        }

        [Fact]
        public void DeselectLeavesTheCardSilentUntilTheNextGetUID()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Selects the VISA application first, so that the card has an application selected
                // when Deselect comes.
                Assert.Contains("9000", Send(w, "ISO14443B\\Standard\\APDU(T=CL)", p => Field<TextBox>(p, "txtAPDU").Text = "00A4040007A0000000031010"));
                Assert.Contains("Response OK", Send(w, "ISO14443B\\Standard\\Deselect"));
                // EndsWith checks that the error is the last thing the reply holds. A second
                // Deselect finds no card either.
                Assert.EndsWith("Response Error:05(NO_CARD)", Send(w, "ISO14443B\\Standard\\APDU(T=CL)"));
                Assert.EndsWith("Response Error:05(NO_CARD)", Send(w, "ISO14443B\\Standard\\Deselect"));
                Assert.Contains("UID:3A915C07", Send(w, "ISO14443B\\Standard\\Get UID"));
                // The card answers again, but has forgotten the VISA application: READ RECORD finds none.
                Assert.Contains("Data:6D00", Send(w, "ISO14443B\\Standard\\APDU(T=CL)", p => Field<TextBox>(p, "txtAPDU").Text = "00B2010C00"));
            }
        }

        [Fact]
        public void CepasGetUIDInformationAndTransactionRecords()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("UID:8000142A6C319005", Send(w, "ISO14443B\\Cepas\\Get UID"));
                string strInfo = Send(w, "ISO14443B\\Cepas\\Get Information");
                // Joined with Environment.NewLine, these lines must appear next to each other and
                // in this order.
                Assert.Contains(string.Join(Environment.NewLine, "Balance:15.23", "Autoload Amount:20.00", "CAN:1009640012345678", "CSN:8000142A6C319005",
                    "Expiry Date:2029-03-31", "Creation Date:2021-03-08", "Transaction Records:3"), strInfo);
                // With the record number left at its default, the first record is read: a bus
                // fare, with a negative amount.
                Assert.Contains(string.Join(Environment.NewLine, "Type:31", "Amount:-1.42", "Date:2026-12-12 08:15:32", "User Data:BUS 174 "),
                    Send(w, "ISO14443B\\Cepas\\Get Transaction Record"));
                // Record 2 is the 20.00 autoload. With three records numbered 0 to 2, record 3 is
                // out of range.
                Assert.Contains("Amount:20.00", Send(w, "ISO14443B\\Cepas\\Get Transaction Record", p => Field<NumericUpDown>(p, "nmRecord").Value = 2));
                Assert.EndsWith("Response Error:07(OUT_OF_RANGE)", Send(w, "ISO14443B\\Cepas\\Get Transaction Record", p => Field<NumericUpDown>(p, "nmRecord").Value = 3));
            }
        }

        [Fact]
        public void SRIGetUIDAndBlocksGiveBackWhatWasWritten()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("UID:D0021B4A71953308", Send(w, "ISO14443B\\SRI Series\\Get UID"));
                // Two writes to the same block show that the second value replaces the first
                // rather than a fixed value being read back.
                foreach (string strData in new[] { "12AB34CD", "00000007" })
                {
                    Assert.Contains("Response OK", Send(w, "ISO14443B\\SRI Series\\Write Block", p =>
                    {
                        Field<NumericUpDown>(p, "nmBlock").Value = 127;
                        Field<TextBox>(p, "txtData").Text = strData;
                    }));
                    Assert.Contains("Data:" + strData, Send(w, "ISO14443B\\SRI Series\\Read Block", p => Field<NumericUpDown>(p, "nmBlock").Value = 127));
                }
                // Block 126, never written here, reads FFFFFFFF.
                Assert.Contains("Data:FFFFFFFF", Send(w, "ISO14443B\\SRI Series\\Read Block", p => Field<NumericUpDown>(p, "nmBlock").Value = 126));
            }
        }

        [Fact]
        public void BlocksOutOfRangeAndInputsThePanelsRefuse()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Block 128 is one past the last block 127, for reads and writes alike.
                Assert.EndsWith("Response Error:07(OUT_OF_RANGE)", Send(w, "ISO14443B\\SRI Series\\Read Block", p => Field<NumericUpDown>(p, "nmBlock").Value = 128));
                Assert.EndsWith("Response Error:07(OUT_OF_RANGE)", Send(w, "ISO14443B\\SRI Series\\Write Block", p => Field<NumericUpDown>(p, "nmBlock").Value = 200));
                // The panel refuses these and sends nothing: no reply comes.
                Assert.Equal("", Send(w, "ISO14443B\\SRI Series\\Write Block", p => Field<TextBox>(p, "txtData").Text = "12AB"));
                Assert.Equal("", Send(w, "ISO14443B\\Standard\\APDU(T=CL)", p => Field<TextBox>(p, "txtAPDU").Text = "00A4040"));
            }
        }

        [Fact]
        public void JapanDriverLicenseAuthenticateReadDataAndReadPhoto()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // PIN type index 0 with PIN 1234 is what Read Data needs.
                Assert.Contains("Response OK", Send(w, "ISO14443B\\Japan Driver License\\Authenticate", p => Field<TextBox>(p, "txtPinCode").Text = "1234"));
                Assert.Contains("Data:110330303212083B33454442404F3A16", Send(w, "ISO14443B\\Japan Driver License\\Read Data"));
                // Read Data hands its data to the License Information dialog.
                string[] strRows = w.WaitFor(() =>
                {
                    frmJDL_Info dlg = Application.OpenForms.OfType<frmJDL_Info>().FirstOrDefault();
                    if (dlg == null) return "";
                    string strText = string.Join("\n", Field<ListView>(dlg, "lsvInfo").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + i.SubItems[3].Text));
                    dlg.Close();
                    return strText;
                }).Split('\n');
                Assert.Contains("12|山田太郎", strRows);
                Assert.Contains("16|昭和55年04月12日", strRows);
                Assert.Contains("1B|令和08年07月12日", strRows);
                Assert.Contains("17|東京都千代田区霞が関２丁目１番２号", strRows);
                Assert.Contains("21|301234567890", strRows);
                // The dialog lists exactly 13 rows, of which the asserts above check five.
                Assert.Equal(13, strRows.Length);

                Form panel = w.Pick("ISO14443B\\Japan Driver License\\Authenticate");
                // PIN type index 1 with PIN 5678 opens the photo.
                w.Ui(() => { Field<ComboBox>(panel, "cboType").SelectedIndex = 1; Field<TextBox>(panel, "txtPinCode").Text = "5678"; });
                Assert.Contains("Response OK", w.Send(panel));
                Form frmPhoto = w.Pick("ISO14443B\\Japan Driver License\\Read Photo");
                // The button is clicked rather than using w.Send because the photo arrives in
                // parts. WaitFor waits until the response text contains "Photo".
                w.Ui(() => Field<ToolStripButton>(frmPhoto, "btnSendCommmand").PerformClick());
                Assert.Matches("Photo Size:[0-9]{3,}", w.WaitFor(() => w.Field<frmResponse>("m_frmResponse").txtResponse.Text.Contains("Photo") ? w.Field<frmResponse>("m_frmResponse").txtResponse.Text : ""));
                // The photo is checked by the image size that lands in picPhoto: 96 by 120.
                Assert.Equal(new Size(96, 120), w.Ui(() => Field<PictureBox>(frmPhoto, "picPhoto").Image.Size));
            }
        }

        [Fact]
        public void JapanDriverLicenseReadPhotoStopsWhenItsPanelIsLeft()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Both PINs are accepted first, as Read Photo needs.
                Assert.Contains("Response OK", Send(w, "ISO14443B\\Japan Driver License\\Authenticate", p => Field<TextBox>(p, "txtPinCode").Text = "1234"));
                Assert.Contains("Response OK", Send(w, "ISO14443B\\Japan Driver License\\Authenticate", p =>
                {
                    Field<ComboBox>(p, "cboType").SelectedIndex = 1;
                    Field<TextBox>(p, "txtPinCode").Text = "5678";
                }));
                Form frmPhoto = w.Pick("ISO14443B\\Japan Driver License\\Read Photo");
                w.Ui(() => Field<ToolStripButton>(frmPhoto, "btnSendCommmand").PerformClick());
                // Once the first part is in, the SRI panel is picked while the next part is read.
                RichTextBox txtResponse = w.Field<frmResponse>("m_frmResponse").txtResponse;
                // WaitFor returns once the first part has put text in the response box and picking
                // the SRI panel has returned a form.
                w.WaitFor(() => txtResponse.Text == "" ? "" : (w.Pick("ISO14443B\\SRI Series\\Get UID") == null ? "" : "left"));
                // The 500 ms let later photo parts arrive. The box stays empty, so leaving the
                // panel cleared it and no later part wrote into it.
                Thread.Sleep(500);
                Assert.Equal("", w.Ui(() => txtResponse.Text));
                string strUID = Send(w, "ISO14443B\\SRI Series\\Get UID");
                // The pause after the SRI reply gives any late photo output a chance to show up
                // before the DoesNotContain check.
                Thread.Sleep(300);
                Assert.Contains("UID:D0021B4A71953308", strUID);
                Assert.DoesNotContain("Photo", w.Ui(() => txtResponse.Text));
            }
        }

        [Fact]
        public void JapanDriverLicenseNeedsTheRightPINs()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Read Data fails before any PIN has been accepted.
                Assert.EndsWith("Response Error:06(AUTHENTICATION_FAIL)", Send(w, "ISO14443B\\Japan Driver License\\Read Data"));
                // The panel's default PIN is not the card's.
                Assert.EndsWith("Response Error:06(AUTHENTICATION_FAIL)", Send(w, "ISO14443B\\Japan Driver License\\Authenticate"));
                Assert.Contains("Response OK", Send(w, "ISO14443B\\Japan Driver License\\Authenticate", p => Field<TextBox>(p, "txtPinCode").Text = "1234"));
                // The first PIN alone does not open Read Photo.
                Assert.EndsWith("Response Error:06(AUTHENTICATION_FAIL)", Send(w, "ISO14443B\\Japan Driver License\\Read Photo"));
                // PIN type 1 refuses the first PIN's value, and the photo stays closed.
                Assert.EndsWith("Response Error:06(AUTHENTICATION_FAIL)", Send(w, "ISO14443B\\Japan Driver License\\Authenticate", p =>
                {
                    Field<ComboBox>(p, "cboType").SelectedIndex = 1;
                    Field<TextBox>(p, "txtPinCode").Text = "1234";
                }));
                Assert.EndsWith("Response Error:06(AUTHENTICATION_FAIL)", Send(w, "ISO14443B\\Japan Driver License\\Read Photo"));
            }
        }

        [Fact]
        public void PayWavePassReadsThePaymentCard()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // One Send of the Pay Wave/Pass panel returns all four card lines.
                string strCard = Send(w, "ISO14443B\\Special\\Pay Wave/Pass");
                Assert.Contains("Card Type:VISA CREDIT", strCard);
                Assert.Contains("Card ID:4761739001010119", strCard);
                Assert.Contains("Expiry Date:12/28(MM/YY)", strCard);
                Assert.Contains("Name:CARDHOLDER/TEST", strCard);
            }
        }

        [Fact]
        public void FelicaGetUIDAnswersItsSystemCodeOrAnyOnly()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Assert.Contains("UID:012E4C5A8B120736", Send(w, "Felica\\Get UID"));
                // The card answers the panel's default system code and 0003; with 88B4 there is no
                // card.
                Assert.Contains("UID:012E4C5A8B120736", Send(w, "Felica\\Get UID", p => Field<TextBox>(p, "txtSystemCode").Text = "0003"));
                Assert.EndsWith("Response Error:05(NO_CARD)", Send(w, "Felica\\Get UID", p => Field<TextBox>(p, "txtSystemCode").Text = "88B4"));
            }
        }

        [Fact]
        public void PicoTagGetUIDAndAdd()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("PicoTag\\Get UID");
                Assert.Contains("UID:8E5C3100F7FF12E0", w.Send(panel));
                // btnAdd copies the panel's command into the command list of m_frmConfigCommand.
                // Column 1 of its first item holds the command bytes in hex.
                w.Ui(() => Field<ToolStripButton>(panel, "btnAdd").PerformClick());
                ListView lvCommands = MainWindow.Field<ListView>(w.Field<frmConfigCommand>("m_frmConfigCommand"), "lvCommands");
                Assert.Equal("AE0002070104", w.Ui(() => lvCommands.Items[0].SubItems[1].Text));
            }
        }
    }
}
