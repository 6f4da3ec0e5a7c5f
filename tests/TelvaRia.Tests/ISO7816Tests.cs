/*
 * Checks the ISO7816 panels of MainWindow against the contact card on the opened port. The tests
 * read the ATR, send raw APDUs through the APDU panel's text box, and run the Special panels that
 * read a whole card in one Send. A badly formed APDU is checked by clicking the button and
 * confirming, after a pause, that no response text appeared.
 */
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The ISO7816 panels against the stand-in's contact card: its ATR, APDUs, and the health
    /// card, debit card and payment applications read through their Special panels.
    /// </summary>
    public class ISO7816Tests
    {
        [Fact]
        public void GetATR()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // The ATR is shown as one hex string after ATR:.
                Assert.Contains("ATR:3B6800000073C84012009000", w.Send(w.Pick("ISO7816\\Standard\\Get ATR")));
            }
        }

        [Fact]
        public void APDUShowsTheCardsDataAndStatusWordAndSendsNothingForBadHex()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("ISO7816\\Standard\\APDU");
                TextBox txtAPDU = MainWindow.Field<TextBox>(panel, "txtAPDU");
                // Selecting A0000000031010 returns an FCI beginning 6F18, whose tag 84 holds the
                // same seven-byte identifier, with status word 9000.
                w.Ui(() => txtAPDU.Text = "00A4040007A000000003101000");
                string strSelect = w.Send(panel);
                Assert.Contains("Data:6F18" + "8407A0000000031010", strSelect);
                Assert.Contains("SW:9000", strSelect);
                // 00B2010C00 is READ RECORD for record 1. P2 0C is SFI 1 shifted left by three,
                // plus 4, per ISO 7816-4. The record template starts 702B.
                w.Ui(() => txtAPDU.Text = "00B2010C00");
                Assert.Contains("Data:702B" + "9F6C022570" + "5712" + "4761739001010119D2812", w.Send(panel));
                // An identifier the card does not have gets 6A82, file not found.
                w.Ui(() => txtAPDU.Text = "00A4040003112233");
                Assert.Contains("SW:6A82", w.Send(panel));

                // Nine hex digits cannot form whole bytes, so the panel sends nothing.
                w.Ui(() => txtAPDU.Text = "00A404000");
                w.Ui(() => MainWindow.Field<ToolStripButton>(panel, "btnSendCommmand").PerformClick());
                Thread.Sleep(300);
                Assert.Equal("", w.Ui(() => w.Field<frmResponse>("m_frmResponse").txtResponse.Text));
            }
        }

        [Fact]
        public void SpecialPanelsReadTheHealthCardTheDebitCardAndThePaymentCard()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // Each Special panel reads its application with a single Send, and only selected
                // lines of each reply are checked.
                string strHealth = w.Send(w.Pick("ISO7816\\Special\\National Health IC Card"));
                Assert.Contains("Card Number:000012345678", strHealth);
                Assert.Contains("Name:王小明", strHealth);
                Assert.Contains("ID Number:A123456789", strHealth);
                Assert.Contains("Birthday:0650512(yyyMMdd)", strHealth);
                Assert.Contains("Sex:M", strHealth);

                string strDebit = w.Send(w.Pick("ISO7816\\Special\\Debit Card(Taiwan)"));
                Assert.Contains("Bank Code:812", strDebit);
                Assert.Contains("Account Number:0000201234567890", strDebit);

                string strPay = w.Send(w.Pick("ISO7816\\Special\\Pay Wave/Pass"));
                Assert.Contains("Card Type:VISA CREDIT", strPay);
                Assert.Contains("Card ID:4761739001010119", strPay);
                Assert.Contains("Expiry Date:12/28(MM/YY)", strPay);
                Assert.Contains("Name:CARDHOLDER/TEST", strPay);
            }
        }
    }
}
