using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TelvaRia.Tests
{
    /// <summary>
    /// Interface → USB HID and the Firmware menu's guard. No HID reader is attached on these
    /// machines, so Connect fails; the upgrade dialogs are modal and are not opened here.
    /// </summary>
    public class USBTests
    {
        [Fact]
        public void USBConnectWithoutAReaderFailsAndDisconnectClosesTheLink()
        {
            using (MainWindow w = new MainWindow())
            {
                ToolStripStatusLabel labStatus = w.Field<ToolStripStatusLabel>("labStatus");
                w.Ui(() => w.Field<ToolStripMenuItem>("mnuUSBConnect").PerformClick());
                Assert.Equal("USB Connect Fail", w.Ui(() => labStatus.Text));
                Assert.False(w.Main.g_objSDK.bUSBStates);

                w.Ui(() => w.Field<ToolStripMenuItem>("mnuUSBDisconnect").PerformClick());
                Assert.Equal("USB Disconnected", w.Ui(() => labStatus.Text));
                Assert.False(w.Main.g_objSDK.bUSBStates);
            }
        }

        [Fact]
        public void FirmwareUpgradeAndBootLoaderDoNothingWithoutAnOpenPortOrUSBLink()
        {
            using (MainWindow w = new MainWindow())
            {
                int iForms = w.Ui(() => Application.OpenForms.Count);
                foreach (string strMenu in new[] { "mnuUpgrade", "mnuBornBootLoader" })
                {
                    // A file dialog would block the UI thread: the click must come back at once.
                    Task tClick = Task.Run(() => w.Ui(() => w.Field<ToolStripMenuItem>(strMenu).PerformClick()));
                    Assert.True(tClick.Wait(5000), strMenu + " opened a dialog");
                    Assert.Equal(iForms, w.Ui(() => Application.OpenForms.Count));
                }
            }
        }
    }
}
