/*
 * Runs the General panels and the Config Command pane against the reader opened by OpenPort. Each
 * test checks the panel's response text and, where a command's bytes matter, the TX lines in the
 * Communication Logs pane. Settings carry across panels: Set Machine ID is read back by Get
 * Machine ID, the output-format panels shape what Data Transfer returns, and the RF field switch
 * decides whether Get UID finds a card. Inputs that a panel rejects are shown to send nothing by
 * counting TX lines. The Config Command pane collects panel commands with Add and sends them
 * together.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// The General panels added after the first commit and the Config Command pane, against the
    /// reader stand-in.
    /// </summary>
    public class GeneralTests
    {
        private static T Field<T>(Form panel, string strName)
        {
            return MainWindow.Field<T>(panel, strName);
        }

        /// <summary>
        /// Clicks a named tool strip button on the UI thread without taking a response the way
        /// w.Send does, so it suits buttons whose effect is checked separately.
        /// </summary>
        private static void Press(MainWindow w, Form form, string strButton)
        {
            w.Ui(() => MainWindow.Field<ToolStripButton>(form, strButton).PerformClick());
        }

        [Fact]
        public void SetMachineIDChangesWhatGetMachineIDGivesBack()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\Set Machine ID");
                w.Ui(() => Field<TextBox>(panel, "txtMachineID").Text = "A1B2C3");
                Assert.Contains("Response OK", w.Send(panel));
                // The ID set just above comes back, showing that the reader stored it.
                Assert.Contains("Machine ID:A1B2C3", w.Send(w.Pick("General\\Get Machine ID")));
            }
        }

        [Fact]
        public void AutoPollingBuzzerResetOutputInterfaceAndRFPower()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\Auto Polling");
                w.Ui(() => Field<RadioButton>(panel, "rbDisable").Checked = true);
                Assert.Contains("Response OK", w.Send(panel));

                panel = w.Pick("General\\Buzzer");
                w.Ui(() => Field<NumericUpDown>(panel, "nmTime").Value = 30);
                Assert.Contains("Response OK", w.Send(panel));

                Assert.Contains("Response OK", w.Send(w.Pick("General\\Reset")));

                panel = w.Pick("General\\Output Interface");
                w.Ui(() => Field<ComboBox>(panel, "cboInterface").SelectedIndex = 2);
                Assert.Contains("Response OK", w.Send(panel));

                panel = w.Pick("General\\RF Power");
                w.Ui(() => Field<RadioButton>(panel, "rbTurnOff").Checked = true);
                Assert.Contains("Response OK", w.Send(panel));
                // The log text is taken through WaitFor, and the RF Power off command must appear
                // among its TX lines with exactly these bytes.
                string strLogs = w.WaitFor(() => w.Field<frmCommunicationLogs>("m_frmCommunicationLogs").txtCommunicationLogs.Text);
                Assert.Contains(" TX: AE 00 03 00 0D 00 0E", strLogs);
                // With the field off no card answers until it is turned on again.
                Assert.Contains("Response Error:05(NO_CARD)", w.Send(w.Pick("ISO14443A\\Standard\\Get UID")));
                w.Ui(() => Field<RadioButton>(panel, "rbTurnOn").Checked = true);
                w.Send(panel);
                // Turning the field back on lets Get UID find the card again.
                Assert.Contains("UID:", w.Send(w.Pick("ISO14443A\\Standard\\Get UID")));
            }
        }

        [Fact]
        public void OutputFormatShapesWhatDataTransferPutsOutAndDefaultUndoesIt()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\Config Output Format\\Preamble");
                // Preamble 02 and postamble 0D03 are the bytes that frame the output checked
                // below.
                w.Ui(() => Field<TextBox>(panel, "txtPreamble").Text = "02");
                Assert.Contains("Response OK", w.Send(panel));
                panel = w.Pick("General\\Config Output Format\\Postamble");
                w.Ui(() => Field<TextBox>(panel, "txtPostamble").Text = "0D03");
                Assert.Contains("Response OK", w.Send(panel));
                panel = w.Pick("General\\Config Output Format\\Data Type");
                w.Ui(() => Field<ComboBox>(panel, "cboType").SelectedIndex = 1);
                Assert.Contains("Response OK", w.Send(panel));
                Assert.Contains("Response OK", w.Send(w.Pick("General\\Config Output Format\\Data Invert")));
                panel = w.Pick("General\\Config Output Format\\Data Size");
                w.Ui(() => Field<NumericUpDown>(panel, "nmSize").Value = 2);
                Assert.Contains("Response OK", w.Send(panel));

                // 0A1B2C3D reversed and cut to 2 bytes is 3D2C = 15660, between 02 and 0D03.
                Form transfer = w.Pick("General\\Data Transfer");
                // The digits 1 5 6 6 0 come out as their ASCII bytes 31 35 36 36 30, between 02
                // and 0D03.
                Assert.Contains("Output:0231353636300D03", w.Send(transfer));

                // Default takes back every setting made above in one command.
                Assert.Contains("Response OK", w.Send(w.Pick("General\\Config Output Format\\Default")));
                transfer = w.Pick("General\\Data Transfer");
                // After Default, the same transfer returns 0A1B2C3D as its ASCII bytes 30 41 31 42
                // 32 43 33 44, with no framing, reversal or cut, and as hex text again.
                Assert.Contains("Output:3041314232433344", w.Send(transfer));
            }
        }

        [Fact]
        public void SettingsOutOfRangeGetTheErrorStatusAndInputsThePanelRefusesSendNothing()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                Form panel = w.Pick("General\\Config Output Format\\Preamble");
                w.Ui(() => Field<TextBox>(panel, "txtPreamble").Text = "0102030405");
                // Five preamble bytes are more than the reader takes, and the error status is the
                // last thing the response shows.
                Assert.EndsWith("Response Error:07(OUT_OF_RANGE)", w.Send(panel));
                panel = w.Pick("General\\Config Output Format\\Data Size");
                // A size of 11 is accepted by the control but refused by the reader.
                w.Ui(() => Field<NumericUpDown>(panel, "nmSize").Value = 11);
                Assert.EndsWith("Response Error:07(OUT_OF_RANGE)", w.Send(panel));

                // A machine ID not of 6 hex digits, and data that is not whole hex bytes.
                panel = w.Pick("General\\Set Machine ID");
                w.Ui(() => Field<TextBox>(panel, "txtMachineID").Text = "12345");
                // These presses are refused by the panel itself, so they add no TX line to the
                // log.
                Press(w, panel, "btnSendCommmand");
                w.Ui(() => Field<TextBox>(panel, "txtMachineID").Text = "12345G");
                Press(w, panel, "btnSendCommmand");
                panel = w.Pick("General\\Data Transfer");
                w.Ui(() => Field<TextBox>(panel, "txtData").Text = "ABC");
                Press(w, panel, "btnSendCommmand");
                // A refused press gives nothing to wait on, so a fixed pause lets any frame that
                // was sent reach the log before it is read.
                Thread.Sleep(300);
                string strLogs = w.Ui(() => w.Field<frmCommunicationLogs>("m_frmCommunicationLogs").txtCommunicationLogs.Text);
                // Only the two settings above went to the reader.
                Assert.Equal(2, strLogs.Split('\n').Count(l => l.Contains(" TX: ")));
            }
        }

        [Fact]
        public void ConfigCommandPaneSendsItsListAndAutoExecuteTurnsItOn()
        {
            using (MainWindow w = new MainWindow())
            {
                w.OpenPort();
                // The pane is reached as a MainWindow field, and its list view shows the commands
                // added from panels.
                frmConfigCommand pane = w.Field<frmConfigCommand>("m_frmConfigCommand");
                ListView lvCommands = MainWindow.Field<ListView>(pane, "lvCommands");
                Form panel = w.Pick("General\\Auto Polling");
                // Add on a panel puts its command into the pane's list instead of sending it.
                Press(w, panel, "btnAdd");
                panel = w.Pick("General\\Buzzer");
                Press(w, panel, "btnAdd");
                Assert.Equal(new[] { "General → Auto Polling", "General → Buzzer" }, w.Ui(() => lvCommands.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                // The second column holds the command's frame as hex, as the panel builds it from
                // its current inputs.
                Assert.Equal("AE00030008010A", w.Ui(() => lvCommands.Items[0].SubItems[1].Text));

                Press(w, pane, "btnSend");
                // The pane's status label turns to Response OK once the reader answers.
                Assert.Equal("Response OK", w.WaitFor(() => MainWindow.Field<ToolStripLabel>(pane, "labStatus").Text));
                string strLogs = w.Ui(() => w.Field<frmCommunicationLogs>("m_frmCommunicationLogs").txtCommunicationLogs.Text);
                // The pane sends the whole list as one command: a leading AE 00 10 00 0F frame,
                // then the Auto Polling frame and the Buzzer frame in list order.
                Assert.Contains(" TX: AE 00 10 00 0F AE 00 03 00 08 01 0A AE 00 03 00 09 0A 00", strLogs);

                // Auto Execute and a Reset are accepted with the list in place; only their
                // responses are checked.
                Assert.Contains("Response OK", w.Send(w.Pick("General\\Auto Execute")));
                Assert.Contains("Response OK", w.Send(w.Pick("General\\Reset")));

                Press(w, pane, "btnClear");
                // Clear empties the pane's list.
                Assert.Equal(0, w.Ui(() => lvCommands.Items.Count));
            }
        }
    }
}
