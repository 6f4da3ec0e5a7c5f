// Stand-in for the Crom.Controls.Docking library, which no package registry serves: a small
// working replacement with only the members TelvaRia's frmMain uses. Each form sits in a pane
// with a title bar and a close button; panes dock along the container's edges in the order
// DockForm is called.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crom.Controls.Docking
{
    public enum zAllowedDock { Unknown, Horizontally, Vertically, Right }

    public enum zDockMode { Inner, Outer }

    public class FormContextMenuEventArgs : EventArgs
    {
        public Form Form { get; private set; }
        public Point MenuLocation { get; private set; }

        public FormContextMenuEventArgs(Form form, Point location)
        {
            Form = form;
            MenuLocation = location;
        }
    }

    public class DockableFormInfo
    {
        internal Panel Pane;

        public Form DockableForm { get; private set; }

        internal DockableFormInfo(Form form, Panel pane)
        {
            DockableForm = form;
            Pane = pane;
        }

        /// <summary>
        /// Setting it true shows the pane and gives its form the focus.
        /// </summary>
        public bool IsSelected
        {
            get { return DockableForm.ContainsFocus; }
            set
            {
                if (!value) return;
                Pane.Visible = true;
                DockableForm.Focus();
            }
        }
    }

    public class DockContainer : Panel
    {
        public event EventHandler<FormContextMenuEventArgs> ShowContextMenu;

        // Where each form was docked last, so a pane closed and added again comes back there.
        private readonly Dictionary<Form, KeyValuePair<DockStyle, zDockMode>> m_dicLastDock = new Dictionary<Form, KeyValuePair<DockStyle, zDockMode>>();

        /// <summary>
        /// Puts the form in a new pane. A form docked before goes back to its place; a new one
        /// waits for DockForm and meanwhile fills the space the other panes leave.
        /// </summary>
        public DockableFormInfo Add(Form form, zAllowedDock allowedDock, Guid identifier)
        {
            Panel pane = new Panel();
            pane.Size = form.Size;
            Label labTitle = new Label();
            labTitle.Dock = DockStyle.Top;
            labTitle.Height = 20;
            labTitle.BackColor = SystemColors.ActiveCaption;
            labTitle.ForeColor = SystemColors.ActiveCaptionText;
            labTitle.Text = form.Text;
            Button btnClose = new Button();
            btnClose.Text = "x";
            btnClose.Dock = DockStyle.Right;
            btnClose.Width = 20;
            btnClose.FlatStyle = FlatStyle.Flat;
            labTitle.Controls.Add(btnClose);

            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            pane.Controls.Add(form);
            pane.Controls.Add(labTitle);
            form.Show();

            DockableFormInfo info = new DockableFormInfo(form, pane);
            btnClose.Click += delegate { Close(info); };

            // A form added again keeps the right-click hooks of its first Add.
            KeyValuePair<DockStyle, zDockMode> last;
            if (m_dicLastDock.TryGetValue(form, out last)) DockForm(info, last.Key, last.Value);
            else
            {
                HookRightClick(form, form);
                DockForm(info, DockStyle.Fill, zDockMode.Inner);
            }
            return info;
        }

        /// <summary>
        /// Outer docks the pane along the container's edge, outside every pane docked so far;
        /// Inner docks it inside the space they leave. Fill panes take what remains last.
        /// </summary>
        public void DockForm(DockableFormInfo info, DockStyle dockStyle, zDockMode dockMode)
        {
            Panel pane = info.Pane;
            if (pane.Parent != this) Controls.Add(pane);
            pane.Dock = dockStyle;
            m_dicLastDock[info.DockableForm] = new KeyValuePair<DockStyle, zDockMode>(dockStyle, dockMode);

            // WinForms docks the last child first, so the outermost pane goes to the end.
            int iIndex;
            if (dockMode == zDockMode.Outer) iIndex = Controls.Count - 1;
            else if (dockStyle == DockStyle.Fill) iIndex = 0;
            else
            {
                iIndex = 0;
                foreach (Control c in Controls)
                    if (c != pane && c.Dock == DockStyle.Fill) iIndex++;
            }
            Controls.SetChildIndex(pane, Math.Min(iIndex, Controls.Count - 1));
            PerformLayout();
        }

        /// <summary>
        /// Closing a pane takes its form out of the container, so its Parent becomes null.
        /// </summary>
        private void Close(DockableFormInfo info)
        {
            info.Pane.Controls.Remove(info.DockableForm);
            Controls.Remove(info.Pane);
            info.Pane.Dispose();
        }

        private void HookRightClick(Control control, Form form)
        {
            control.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Right || ShowContextMenu == null) return;
                Point location = form.PointToClient(((Control)sender).PointToScreen(e.Location));
                ShowContextMenu(this, new FormContextMenuEventArgs(form, location));
            };
            // Forms put inside a pane's form (the parameter panels) are left to themselves.
            control.ControlAdded += delegate(object sender, ControlEventArgs e) { if (!(e.Control is Form)) HookRightClick(e.Control, form); };
            foreach (Control child in control.Controls) if (!(child is Form)) HookRightClick(child, form);
        }
    }
}
