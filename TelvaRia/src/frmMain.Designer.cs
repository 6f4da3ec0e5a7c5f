namespace TelvaRia
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.portToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSerialPort = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenPort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu9600 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu19200 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu115200 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPortClose = new System.Windows.Forms.ToolStripMenuItem();
            this.ethernetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTCPConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTCPDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSBHIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUSBConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUSBDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowResponseWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBornBootLoader = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuCommunicationLogs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuClearLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dcMain = new Crom.Controls.Docking.DockContainer();
            this.spMain = new System.IO.Ports.SerialPort(this.components);
            this.mnuResponse = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.mnuCommunicationLogs.SuspendLayout();
            this.mnuResponse.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.portToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.firmwareToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.testToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(1208, 24);
            this.mnuMain.TabIndex = 3;
            this.mnuMain.Text = "menuStrip1";
            // 
            // portToolStripMenuItem
            // 
            this.portToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSerialPort,
            this.ethernetToolStripMenuItem,
            this.uSBHIDToolStripMenuItem});
            this.portToolStripMenuItem.Name = "portToolStripMenuItem";
            this.portToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.portToolStripMenuItem.Text = "Interface";
            // 
            // mnuSerialPort
            // 
            this.mnuSerialPort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenPort,
            this.toolStripSeparator1,
            this.configurationToolStripMenuItem,
            this.toolStripSeparator2,
            this.mnuPortClose});
            this.mnuSerialPort.Image = ((System.Drawing.Image)(resources.GetObject("mnuSerialPort.Image")));
            this.mnuSerialPort.Name = "mnuSerialPort";
            this.mnuSerialPort.Size = new System.Drawing.Size(138, 22);
            this.mnuSerialPort.Text = "Serial Ports";
            this.mnuSerialPort.Click += new System.EventHandler(this.mnuSerialPort_Click);
            this.mnuSerialPort.MouseHover += new System.EventHandler(this.mnuSerialPort_MouseHover);
            // 
            // mnuOpenPort
            // 
            this.mnuOpenPort.Name = "mnuOpenPort";
            this.mnuOpenPort.Size = new System.Drawing.Size(127, 22);
            this.mnuOpenPort.Text = "Open(0)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(124, 6);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu9600,
            this.mnu19200,
            this.mnu115200});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.configurationToolStripMenuItem.Text = "Baudrate";
            // 
            // mnu9600
            // 
            this.mnu9600.Name = "mnu9600";
            this.mnu9600.Size = new System.Drawing.Size(118, 22);
            this.mnu9600.Text = "9600";
            this.mnu9600.Click += new System.EventHandler(this.mnu9600_Click);
            // 
            // mnu19200
            // 
            this.mnu19200.Checked = true;
            this.mnu19200.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnu19200.Name = "mnu19200";
            this.mnu19200.Size = new System.Drawing.Size(118, 22);
            this.mnu19200.Text = "19200";
            this.mnu19200.Click += new System.EventHandler(this.mnu19200_Click);
            // 
            // mnu115200
            // 
            this.mnu115200.Name = "mnu115200";
            this.mnu115200.Size = new System.Drawing.Size(118, 22);
            this.mnu115200.Text = "115200";
            this.mnu115200.Click += new System.EventHandler(this.mnu115200_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(124, 6);
            // 
            // mnuPortClose
            // 
            this.mnuPortClose.Name = "mnuPortClose";
            this.mnuPortClose.Size = new System.Drawing.Size(127, 22);
            this.mnuPortClose.Text = "Close";
            this.mnuPortClose.Click += new System.EventHandler(this.mnuPortClose_Click);
            // 
            // ethernetToolStripMenuItem
            // 
            this.ethernetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTCPConnect,
            this.mnuTCPDisconnect,
            this.toolStripSeparator6,
            this.configToolStripMenuItem});
            this.ethernetToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ethernetToolStripMenuItem.Image")));
            this.ethernetToolStripMenuItem.Name = "ethernetToolStripMenuItem";
            this.ethernetToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.ethernetToolStripMenuItem.Text = "Ethernet";
            this.ethernetToolStripMenuItem.Visible = false;
            // 
            // mnuTCPConnect
            // 
            this.mnuTCPConnect.Name = "mnuTCPConnect";
            this.mnuTCPConnect.Size = new System.Drawing.Size(154, 22);
            this.mnuTCPConnect.Text = "Connect";
            this.mnuTCPConnect.Click += new System.EventHandler(this.mnuTCPConnect_Click);
            // 
            // mnuTCPDisconnect
            // 
            this.mnuTCPDisconnect.Name = "mnuTCPDisconnect";
            this.mnuTCPDisconnect.Size = new System.Drawing.Size(154, 22);
            this.mnuTCPDisconnect.Text = "Disconnect";
            this.mnuTCPDisconnect.Click += new System.EventHandler(this.mnuTCPDisconnect_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(151, 6);
            // 
            // configToolStripMenuItem
            // 
            this.configToolStripMenuItem.Name = "configToolStripMenuItem";
            this.configToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.configToolStripMenuItem.Text = "Configuration";
            this.configToolStripMenuItem.Click += new System.EventHandler(this.configToolStripMenuItem_Click);
            // 
            // uSBHIDToolStripMenuItem
            // 
            this.uSBHIDToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUSBConnect,
            this.mnuUSBDisconnect});
            this.uSBHIDToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uSBHIDToolStripMenuItem.Image")));
            this.uSBHIDToolStripMenuItem.Name = "uSBHIDToolStripMenuItem";
            this.uSBHIDToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.uSBHIDToolStripMenuItem.Text = "USB HID";
            // 
            // mnuUSBConnect
            // 
            this.mnuUSBConnect.Name = "mnuUSBConnect";
            this.mnuUSBConnect.Size = new System.Drawing.Size(138, 22);
            this.mnuUSBConnect.Text = "Connect";
            this.mnuUSBConnect.Click += new System.EventHandler(this.mnuUSBConnect_Click);
            // 
            // mnuUSBDisconnect
            // 
            this.mnuUSBDisconnect.Name = "mnuUSBDisconnect";
            this.mnuUSBDisconnect.Size = new System.Drawing.Size(138, 22);
            this.mnuUSBDisconnect.Text = "Disconnect";
            this.mnuUSBDisconnect.Click += new System.EventHandler(this.mnuUSBDisconnect_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandListToolStripMenuItem,
            this.parameterToolStripMenuItem,
            this.communicationLogsToolStripMenuItem,
            this.mnuShowResponseWindow});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // commandListToolStripMenuItem
            // 
            this.commandListToolStripMenuItem.Name = "commandListToolStripMenuItem";
            this.commandListToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.commandListToolStripMenuItem.Text = "Command List";
            this.commandListToolStripMenuItem.Click += new System.EventHandler(this.commandListToolStripMenuItem_Click);
            // 
            // parameterToolStripMenuItem
            // 
            this.parameterToolStripMenuItem.Name = "parameterToolStripMenuItem";
            this.parameterToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.parameterToolStripMenuItem.Text = "Parameter";
            this.parameterToolStripMenuItem.Click += new System.EventHandler(this.parameterToolStripMenuItem_Click);
            // 
            // communicationLogsToolStripMenuItem
            // 
            this.communicationLogsToolStripMenuItem.Name = "communicationLogsToolStripMenuItem";
            this.communicationLogsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.communicationLogsToolStripMenuItem.Text = "Communication Logs";
            this.communicationLogsToolStripMenuItem.Click += new System.EventHandler(this.communicationLogsToolStripMenuItem_Click);
            // 
            // mnuShowResponseWindow
            // 
            this.mnuShowResponseWindow.Name = "mnuShowResponseWindow";
            this.mnuShowResponseWindow.Size = new System.Drawing.Size(196, 22);
            this.mnuShowResponseWindow.Text = "Response";
            this.mnuShowResponseWindow.Click += new System.EventHandler(this.mnuShowResponseWindow_Click);
            // 
            // firmwareToolStripMenuItem
            // 
            this.firmwareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getVersionToolStripMenuItem,
            this.toolStripSeparator3,
            this.mnuUpgrade,
            this.toolStripSeparator4,
            this.mnuBornBootLoader});
            this.firmwareToolStripMenuItem.Name = "firmwareToolStripMenuItem";
            this.firmwareToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.firmwareToolStripMenuItem.Text = "Firmware";
            // 
            // getVersionToolStripMenuItem
            // 
            this.getVersionToolStripMenuItem.Name = "getVersionToolStripMenuItem";
            this.getVersionToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.getVersionToolStripMenuItem.Text = "Get Version";
            this.getVersionToolStripMenuItem.Click += new System.EventHandler(this.getVersionToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(172, 6);
            // 
            // mnuUpgrade
            // 
            this.mnuUpgrade.Name = "mnuUpgrade";
            this.mnuUpgrade.Size = new System.Drawing.Size(175, 22);
            this.mnuUpgrade.Text = "Upgrade";
            this.mnuUpgrade.Click += new System.EventHandler(this.mnuUpgrade_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(172, 6);
            // 
            // mnuBornBootLoader
            // 
            this.mnuBornBootLoader.Name = "mnuBornBootLoader";
            this.mnuBornBootLoader.Size = new System.Drawing.Size(175, 22);
            this.mnuBornBootLoader.Text = "Born Boot Loader";
            this.mnuBornBootLoader.Click += new System.EventHandler(this.mnuBornBootLoader_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Visible = false;
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 708);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1208, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labStatus
            // 
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(42, 17);
            this.labStatus.Text = "Status";
            // 
            // mnuCommunicationLogs
            // 
            this.mnuCommunicationLogs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClearLogs,
            this.copyToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.mnuCommunicationLogs.Name = "mnuCommunicationLogs";
            this.mnuCommunicationLogs.Size = new System.Drawing.Size(107, 70);
            // 
            // mnuClearLogs
            // 
            this.mnuClearLogs.Image = ((System.Drawing.Image)(resources.GetObject("mnuClearLogs.Image")));
            this.mnuClearLogs.Name = "mnuClearLogs";
            this.mnuClearLogs.Size = new System.Drawing.Size(106, 22);
            this.mnuClearLogs.Text = "Clear";
            this.mnuClearLogs.Click += new System.EventHandler(this.mnuClearLogs_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // dcMain
            // 
            this.dcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dcMain.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dcMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dcMain.Location = new System.Drawing.Point(0, 26);
            this.dcMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dcMain.Name = "dcMain";
            this.dcMain.Size = new System.Drawing.Size(1208, 682);
            this.dcMain.TabIndex = 2;
            // 
            // spMain
            // 
            this.spMain.BaudRate = 19200;
            this.spMain.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(this.spMain_PinChanged);
            // 
            // mnuResponse
            // 
            this.mnuResponse.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.mnuResponse.Name = "mnuCommunicationLogs";
            this.mnuResponse.Size = new System.Drawing.Size(107, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(106, 22);
            this.toolStripMenuItem1.Text = "Copy";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1208, 730);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dcMain);
            this.Controls.Add(this.mnuMain);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RENMEDOR Multi-Protocol Studio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mnuCommunicationLogs.ResumeLayout(false);
            this.mnuResponse.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem portToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ContextMenuStrip mnuCommunicationLogs;
        private System.Windows.Forms.ToolStripMenuItem mnuClearLogs;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private Crom.Controls.Docking.DockContainer dcMain;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commandListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parameterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuShowResponseWindow;
        private System.Windows.Forms.ToolStripMenuItem mnuSerialPort;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuPortClose;
        private System.Windows.Forms.ToolStripMenuItem ethernetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuTCPConnect;
        private System.Windows.Forms.ToolStripMenuItem mnuTCPDisconnect;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenPort;
        private System.Windows.Forms.ToolStripMenuItem mnu9600;
        private System.Windows.Forms.ToolStripMenuItem mnu19200;
        private System.Windows.Forms.ToolStripMenuItem mnu115200;
        private System.IO.Ports.SerialPort spMain;
        private System.Windows.Forms.ToolStripStatusLabel labStatus;
        private System.Windows.Forms.ToolStripMenuItem firmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuUpgrade;
        private System.Windows.Forms.ContextMenuStrip mnuResponse;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuBornBootLoader;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem uSBHIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuUSBConnect;
        private System.Windows.Forms.ToolStripMenuItem mnuUSBDisconnect;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
    }
}
