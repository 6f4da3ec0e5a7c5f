/*
 * Checks the main window's dock layout, which panel each Command List leaf puts in the Parameter
 * pane, closing and reopening panes, and the right-click pane menus. Each test builds its own
 * MainWindow and does its work inside Ui, so every control is touched on the UI thread that owns
 * it. Disposing the window closes it at the end. Pane gives the container a form is docked in,
 * which every layout check compares.
 */
using System.Reflection;
using System.Windows.Forms;
using Crom.Controls.Docking;
using Xunit;

namespace TelvaRia.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Returns the form's parent, the docked container whose Dock, bounds and parent are
        /// checked, not the form itself.
        /// </summary>
        private static Control Pane(MainWindow w, string strForm)
        {
            return MainWindow.Field<Form>(w.Main, strForm).Parent;
        }

        [Fact]
        public void FivePanesAreDockedAndATreeLeafShowsItsPanel()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Ui(() =>
                {
                    DockContainer dcMain = w.Field<DockContainer>("dcMain");
                    Assert.Equal(DockStyle.Left, Pane(w, "m_frmCommandList").Dock);
                    Assert.Equal(DockStyle.Right, Pane(w, "m_frmConfigCommand").Dock);
                    Assert.Equal(DockStyle.Bottom, Pane(w, "m_frmCommunicationLogs").Dock);
                    Assert.Equal(DockStyle.Fill, Pane(w, "m_frmParameters").Dock);
                    Assert.Equal(DockStyle.Bottom, Pane(w, "m_frmResponse").Dock);
                    foreach (string s in new[] { "m_frmCommandList", "m_frmConfigCommand", "m_frmCommunicationLogs", "m_frmParameters", "m_frmResponse" })
                        Assert.Same(dcMain, Pane(w, s).Parent);
                    // The logs are docked outside the others, the response inside, under the parameters.
                    Assert.Equal(dcMain.ClientSize.Width, Pane(w, "m_frmCommunicationLogs").Width);
                    Assert.Equal(Pane(w, "m_frmParameters").Left, Pane(w, "m_frmResponse").Left);
                    Assert.Equal(Pane(w, "m_frmParameters").Bottom, Pane(w, "m_frmResponse").Top);
                });

                // Pick walks the tree by node text and returns the single control in the Parameter
                // pane, so its type shows which panel a leaf opens.
                Assert.IsType<frmGeneral_LED>(w.Pick("General\\LED"));
                Form panel = w.Pick("ISO14443A\\Mifare Classic\\Read Block");
                Assert.IsType<frmMifare_ReadBlock>(panel);
                Assert.Equal("ISO14443A → Mifare Classic → Read Block", w.Ui(() => MainWindow.Field<ToolStripLabel>(panel, "labCommand").Text));
                Assert.IsType<frmEPassport_DGSOD>(w.Pick("ePassport\\EF.DG13"));
                // A node with children gives null, because Pick returns a panel only when the
                // Parameter pane holds exactly one control.
                Assert.Null(w.Pick("General"));
            }
        }

        [Fact]
        public void AClosedPaneComesBackFromTheViewMenu()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Ui(() =>
                {
                    // Each pair is a form field and the View menu item that brings it back; the
                    // response pane docks at the bottom and the command list at the left.
                    foreach (string[] s in new[] { new[] { "m_frmResponse", "mnuShowResponseWindow" }, new[] { "m_frmCommandList", "commandListToolStripMenuItem" } })
                    {
                        Form form = w.Field<Form>(s[0]);
                        DockStyle dock = form.Parent.Dock;
                        // The title bar is taken as the pane's second child and its first control
                        // as a button; clicking it detaches the form, so Parent becomes null.
                        Control title = form.Parent.Controls[1];
                        ((Button)title.Controls[0]).PerformClick();
                        Assert.Null(form.Parent);

                        // After the menu click the form's container is again a child of dcMain and
                        // keeps the Dock it had before.
                        w.Field<ToolStripMenuItem>(s[1]).PerformClick();
                        Assert.Same(w.Field<DockContainer>("dcMain"), form.Parent.Parent);
                        Assert.Equal(dock, form.Parent.Dock);
                    }
                });
            }
        }

        [Fact]
        public void ARightClickOpensThePaneMenuOfTheLogsAndTheResponseOnly()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Ui(() =>
                {
                    ContextMenuStrip mnuLogs = w.Field<ContextMenuStrip>("mnuCommunicationLogs");
                    ContextMenuStrip mnuResponse = w.Field<ContextMenuStrip>("mnuResponse");
                    // OnMouseUp is protected, so it is called by reflection to raise a right click
                    // at (10, 10) without moving the real pointer.
                    MethodInfo onMouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
                    MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0);

                    // The Command List's first control must open neither strip.
                    onMouseUp.Invoke(w.Field<frmCommandList>("m_frmCommandList").Controls[0], new object[] { right });
                    Assert.False(mnuLogs.Visible || mnuResponse.Visible);

                    onMouseUp.Invoke(w.Field<frmCommunicationLogs>("m_frmCommunicationLogs").txtCommunicationLogs, new object[] { right });
                    Assert.True(mnuLogs.Visible);
                    Assert.False(mnuResponse.Visible);
                    // Each menu is closed after its check so no strip stays open afterwards.
                    mnuLogs.Close();

                    onMouseUp.Invoke(w.Field<frmResponse>("m_frmResponse").txtResponse, new object[] { right });
                    Assert.True(mnuResponse.Visible);
                    mnuResponse.Close();
                });
            }
        }
    }
}
