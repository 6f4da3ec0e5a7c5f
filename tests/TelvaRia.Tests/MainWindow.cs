using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelvaRia.Tests
{
    /// <summary>
    /// Runs frmMain as a user meets it: on one UI thread with its own message loop, which every
    /// test reaches through Ui(). Picks tree paths and reads the program's private parts.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        private static Control s_objHost;
        public frmMain Main;
        // TELVARIA_TEST_PORT lets two test runs on one machine use different ports.
        public static readonly string Port = Environment.GetEnvironmentVariable("TELVARIA_TEST_PORT") ?? "/dev/ttyUSB9";
        public static readonly string ReaderEnd = "/tmp/telvaria-reader-" + Path.GetFileName(Port);
        private Process m_prcSocat;

        public MainWindow()
        {
            if (s_objHost == null)
            {
                // One UI thread for the whole run: Mono's X11 driver ties its hidden parent window to
                // the first thread that uses it. The host's handle is made so Invoke reaches that thread.
                ManualResetEvent evReady = new ManualResetEvent(false);
                Thread thUi = new Thread(() =>
                {
                    s_objHost = new Control();
                    IntPtr hHandle = s_objHost.Handle;
                    evReady.Set();
                    Application.Run();
                });
                thUi.IsBackground = true;
                thUi.SetApartmentState(ApartmentState.STA);
                thUi.Start();
                evReady.WaitOne();
            }
            Main = Ui(() => { frmMain f = new frmMain(); f.Show(); return f; });
        }

        public T Ui<T>(Func<T> fn)
        {
            return (T)s_objHost.Invoke(fn);
        }

        public void Ui(Action fn)
        {
            s_objHost.Invoke(fn);
        }

        public static T Field<T>(object obj, string strName)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(strName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (fi != null) return (T)fi.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, strName);
        }

        public T Field<T>(string strName)
        {
            return Field<T>(Main, strName);
        }

        /// <summary>
        /// Selects the Command List node at the path ("General\\LED") and returns the panel the
        /// Parameter pane shows then.
        /// </summary>
        public Form Pick(string strPath)
        {
            return Ui(() =>
            {
                TreeView trv = Field<TreeView>(Field<frmCommandList>("m_frmCommandList"), "trvCommands");
                TreeNodeCollection nodes = trv.Nodes;
                TreeNode node = null;
                foreach (string strName in strPath.Split('\\'))
                {
                    node = null;
                    foreach (TreeNode n in nodes) if (n.Text == strName) node = n;
                    Assert.True(node != null, "no tree node " + strName);
                    nodes = node.Nodes;
                }
                trv.SelectedNode = node;
                Control.ControlCollection shown = Main.m_frmParameters.g_Panel.Controls;
                return shown.Count == 1 ? (Form)shown[0] : null;
            });
        }

        /// <summary>
        /// Links Port by socat to the reader stand-in, or with bToTest to a pty whose other end is
        /// returned for the test to play the reader, and opens Port from Interface → Serial Ports.
        /// </summary>
        public FileStream OpenPort(bool bToTest = false)
        {
            string strReader = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(MainWindow).Assembly.CodeBase).LocalPath),
                "../../../../../stubs/ReaderStandIn/bin/Debug/net48/ReaderStandIn.exe"));
            string strOtherEnd = bToTest ? "pty,raw,echo=0,link=" + ReaderEnd : "EXEC:\"mono " + strReader + "\"";
            m_prcSocat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " " + strOtherEnd) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(Port) && (!bToTest || File.Exists(ReaderEnd))); i++) Thread.Sleep(50);
            Ui(() =>
            {
                Field<ToolStripMenuItem>("mnuSerialPort").PerformClick();
                foreach (ToolStripItem item in Field<ToolStripMenuItem>("mnuOpenPort").DropDownItems)
                    if (item.Text == Port) item.PerformClick();
            });
            return bToTest ? new FileStream(ReaderEnd, FileMode.Open, FileAccess.Write) : null;
        }

        /// <summary>
        /// Presses the panel's Send Command and waits for the Response pane to show the reply.
        /// </summary>
        public string Send(Form panel)
        {
            Ui(() => Field<ToolStripButton>(panel, "btnSendCommmand").PerformClick());
            return WaitFor(() => Field<frmResponse>("m_frmResponse").txtResponse.Text);
        }

        /// <summary>
        /// Reads on the UI thread until the text is not empty (about 5 s at most).
        /// </summary>
        public string WaitFor(Func<string> fnRead)
        {
            string strText = "";
            for (int i = 0; i < 100 && strText == ""; i++)
            {
                Thread.Sleep(50);
                strText = Ui(fnRead) ?? "";
            }
            return strText;
        }

        public void Dispose()
        {
            // Mono's SerialPort stays open when the form is disposed: the menu closes it.
            Ui(() => { Field<ToolStripMenuItem>("mnuPortClose").PerformClick(); Main.Close(); Main.Dispose(); });
            if (m_prcSocat == null) return;
            Process.Start("kill", m_prcSocat.Id.ToString()).WaitForExit();
            m_prcSocat.WaitForExit(2000);
        }
    }
}
