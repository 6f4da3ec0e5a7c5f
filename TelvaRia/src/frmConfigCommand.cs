using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObvaRa;

namespace TelvaRia
{
    /// <summary>
    /// The Config Command pane: the panels' Add buttons put their command here, a row with its
    /// name and its frame. Send to Reader hands the list to the reader as the commands it runs by
    /// itself (General → Auto Execute turns that on or off); Clear empties the list.
    /// </summary>
    public class frmConfigCommand : Form
    {
        public cls_MP_SDK m_objSDK = null;
        private ListView lvCommands;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSend;
        private ToolStripButton btnClear;
        private ToolStripLabel labStatus;

        public frmConfigCommand()
        {
            lvCommands = new ListView();
            lvCommands.Dock = DockStyle.Fill;
            lvCommands.View = View.Details;
            lvCommands.FullRowSelect = true;
            lvCommands.Columns.Add("Command", 180);
            lvCommands.Columns.Add("Frame", 200);
            btnSend = new ToolStripButton("Send to Reader", null, btnSend_Click);
            btnClear = new ToolStripButton("Clear", null, (s, e) => lvCommands.Items.Clear());
            labStatus = new ToolStripLabel();
            toolStrip1 = new ToolStrip();
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnSend, btnClear, labStatus });
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(lvCommands);
            Controls.Add(toolStrip1);
            Text = "Config Command";
        }

        public void AddCommand(string strName, byte[] byFrame)
        {
            string strFrame = "";
            if (byFrame != null) foreach (byte b in byFrame) strFrame += b.ToString("X2");
            lvCommands.Items.Add(new ListViewItem(new string[] { strName, strFrame }) { Tag = byFrame });
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (m_objSDK == null)
                return;
            List<byte> lstFrames = new List<byte>();
            foreach (ListViewItem item in lvCommands.Items)
                if (item.Tag != null) lstFrames.AddRange((byte[])item.Tag);
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            m_objSDK.DataReceive += new EventHandler(m_objSDK_DataReceive);
            labStatus.Text = "";
            m_objSDK.General_SetAutoExecuteCommand(lstFrames.ToArray());
        }

        /// <summary>
        /// Shows the reader's answer to the list beside the buttons, as the panels do (status byte 5).
        /// </summary>
        private void m_objSDK_DataReceive(object sender, EventArgs e)
        {
            m_objSDK.DataReceive -= new EventHandler(m_objSDK_DataReceive);
            byte[] pRxBytes = m_objSDK.RxData;
            if (pRxBytes == null || pRxBytes[2] + 4 != pRxBytes.Length)
                return;
            labStatus.Text = pRxBytes[5] == 0x01 ? "Response OK" : "Response Error:" + pRxBytes[5].ToString("X2") + m_objSDK.GetReaderErrorName(pRxBytes[5]);
        }
    }
}
