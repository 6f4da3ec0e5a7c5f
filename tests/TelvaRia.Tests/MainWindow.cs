using System;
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

        public void Dispose()
        {
            Ui(() => { Main.Close(); Main.Dispose(); });
        }
    }
}
