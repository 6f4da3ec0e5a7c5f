using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelvaRia
{
    partial class frmCommandList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Set Communication Protocol");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Auto Polling");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("LED");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Buzzer");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Reset");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Initialize Beep");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Set Machine ID");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Get Machine ID");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Output Interface");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("RF Power");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Auto Execute");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Preamble");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Postamble");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Data Type");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Data Invert");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Data Size");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Default");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Config Output Format", new System.Windows.Forms.TreeNode[] {
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17});
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Baudrate");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Data Transfer");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("General", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode18,
            treeNode19,
            treeNode20});
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("RATS");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("Halt");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("APDU(T=CL)");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("Deselect");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("Standard", new System.Windows.Forms.TreeNode[] {
            treeNode22,
            treeNode23,
            treeNode24,
            treeNode25,
            treeNode26});
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Read Data");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("Write Data");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Get Rental Code");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Set Rental Code");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("CYTEREN", new System.Windows.Forms.TreeNode[] {
            treeNode28,
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode32});
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("Read Page");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("Write Page");
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("NTag Series", new System.Windows.Forms.TreeNode[] {
            treeNode34,
            treeNode35});
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("Read Block");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("Write Block");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("Increase");
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("Decrease");
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("Mifare Classic", new System.Windows.Forms.TreeNode[] {
            treeNode37,
            treeNode38,
            treeNode39,
            treeNode40});
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("Test");
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("Mifare Plus", new System.Windows.Forms.TreeNode[] {
            treeNode42});
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("Read Page");
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("Write Page");
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("Mifare Ultralight", new System.Windows.Forms.TreeNode[] {
            treeNode44,
            treeNode45});
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("Read Page");
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("Write Page");
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("Authenticate");
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("Mifare Ultralight C", new System.Windows.Forms.TreeNode[] {
            treeNode47,
            treeNode48,
            treeNode49});
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("Read Page");
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("Write Page");
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("Authenticate");
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode("Mifare Ultralight EV1", new System.Windows.Forms.TreeNode[] {
            treeNode51,
            treeNode52,
            treeNode53});
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("Authenticate");
            System.Windows.Forms.TreeNode treeNode56 = new System.Windows.Forms.TreeNode("Change Key Settings");
            System.Windows.Forms.TreeNode treeNode57 = new System.Windows.Forms.TreeNode("Change Key");
            System.Windows.Forms.TreeNode treeNode58 = new System.Windows.Forms.TreeNode("Change Master Key");
            System.Windows.Forms.TreeNode treeNode59 = new System.Windows.Forms.TreeNode("Key Version");
            System.Windows.Forms.TreeNode treeNode60 = new System.Windows.Forms.TreeNode("Security Level", new System.Windows.Forms.TreeNode[] {
            treeNode55,
            treeNode56,
            treeNode57,
            treeNode58,
            treeNode59});
            System.Windows.Forms.TreeNode treeNode61 = new System.Windows.Forms.TreeNode("Select Application");
            System.Windows.Forms.TreeNode treeNode62 = new System.Windows.Forms.TreeNode("Create Application");
            System.Windows.Forms.TreeNode treeNode63 = new System.Windows.Forms.TreeNode("Delete Application");
            System.Windows.Forms.TreeNode treeNode64 = new System.Windows.Forms.TreeNode("Get Application IDs");
            System.Windows.Forms.TreeNode treeNode65 = new System.Windows.Forms.TreeNode("Free Memory");
            System.Windows.Forms.TreeNode treeNode66 = new System.Windows.Forms.TreeNode("Get Key Settings");
            System.Windows.Forms.TreeNode treeNode67 = new System.Windows.Forms.TreeNode("Format PICC");
            System.Windows.Forms.TreeNode treeNode68 = new System.Windows.Forms.TreeNode("Get Version");
            System.Windows.Forms.TreeNode treeNode69 = new System.Windows.Forms.TreeNode("PICC Level", new System.Windows.Forms.TreeNode[] {
            treeNode61,
            treeNode62,
            treeNode63,
            treeNode64,
            treeNode65,
            treeNode66,
            treeNode67,
            treeNode68});
            System.Windows.Forms.TreeNode treeNode70 = new System.Windows.Forms.TreeNode("Get File IDs");
            System.Windows.Forms.TreeNode treeNode71 = new System.Windows.Forms.TreeNode("Get File Settings");
            System.Windows.Forms.TreeNode treeNode72 = new System.Windows.Forms.TreeNode("Change File Settings");
            System.Windows.Forms.TreeNode treeNode73 = new System.Windows.Forms.TreeNode("Create Standard Data File");
            System.Windows.Forms.TreeNode treeNode74 = new System.Windows.Forms.TreeNode("Create Backup Data File");
            System.Windows.Forms.TreeNode treeNode75 = new System.Windows.Forms.TreeNode("Create Value File");
            System.Windows.Forms.TreeNode treeNode76 = new System.Windows.Forms.TreeNode("Create Linear Record File");
            System.Windows.Forms.TreeNode treeNode77 = new System.Windows.Forms.TreeNode("Create Cyclic Record File");
            System.Windows.Forms.TreeNode treeNode78 = new System.Windows.Forms.TreeNode("Delete File");
            System.Windows.Forms.TreeNode treeNode79 = new System.Windows.Forms.TreeNode("Application Level", new System.Windows.Forms.TreeNode[] {
            treeNode70,
            treeNode71,
            treeNode72,
            treeNode73,
            treeNode74,
            treeNode75,
            treeNode76,
            treeNode77,
            treeNode78});
            System.Windows.Forms.TreeNode treeNode80 = new System.Windows.Forms.TreeNode("Read Data");
            System.Windows.Forms.TreeNode treeNode81 = new System.Windows.Forms.TreeNode("Write Data");
            System.Windows.Forms.TreeNode treeNode82 = new System.Windows.Forms.TreeNode("Get Value");
            System.Windows.Forms.TreeNode treeNode83 = new System.Windows.Forms.TreeNode("Credit");
            System.Windows.Forms.TreeNode treeNode84 = new System.Windows.Forms.TreeNode("Debit");
            System.Windows.Forms.TreeNode treeNode85 = new System.Windows.Forms.TreeNode("Limited Credit");
            System.Windows.Forms.TreeNode treeNode86 = new System.Windows.Forms.TreeNode("Read Records");
            System.Windows.Forms.TreeNode treeNode87 = new System.Windows.Forms.TreeNode("Write Record");
            System.Windows.Forms.TreeNode treeNode88 = new System.Windows.Forms.TreeNode("Clear Record File");
            System.Windows.Forms.TreeNode treeNode89 = new System.Windows.Forms.TreeNode("Commit Transaction");
            System.Windows.Forms.TreeNode treeNode90 = new System.Windows.Forms.TreeNode("Abort Transaction");
            System.Windows.Forms.TreeNode treeNode91 = new System.Windows.Forms.TreeNode("Data Manipulation", new System.Windows.Forms.TreeNode[] {
            treeNode80,
            treeNode81,
            treeNode82,
            treeNode83,
            treeNode84,
            treeNode85,
            treeNode86,
            treeNode87,
            treeNode88,
            treeNode89,
            treeNode90});
            System.Windows.Forms.TreeNode treeNode92 = new System.Windows.Forms.TreeNode("Mifare Desfire EV1", new System.Windows.Forms.TreeNode[] {
            treeNode60,
            treeNode69,
            treeNode79,
            treeNode91});
            System.Windows.Forms.TreeNode treeNode93 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode94 = new System.Windows.Forms.TreeNode("Read Data");
            System.Windows.Forms.TreeNode treeNode95 = new System.Windows.Forms.TreeNode("Write Data");
            System.Windows.Forms.TreeNode treeNode96 = new System.Windows.Forms.TreeNode("Innovision", new System.Windows.Forms.TreeNode[] {
            treeNode93,
            treeNode94,
            treeNode95});
            System.Windows.Forms.TreeNode treeNode97 = new System.Windows.Forms.TreeNode("Active Card");
            System.Windows.Forms.TreeNode treeNode98 = new System.Windows.Forms.TreeNode("Select File");
            System.Windows.Forms.TreeNode treeNode99 = new System.Windows.Forms.TreeNode("Read Data");
            System.Windows.Forms.TreeNode treeNode100 = new System.Windows.Forms.TreeNode("Write Data");
            System.Windows.Forms.TreeNode treeNode101 = new System.Windows.Forms.TreeNode("Authentication");
            System.Windows.Forms.TreeNode treeNode102 = new System.Windows.Forms.TreeNode("Change Key");
            System.Windows.Forms.TreeNode treeNode103 = new System.Windows.Forms.TreeNode("Lock");
            System.Windows.Forms.TreeNode treeNode104 = new System.Windows.Forms.TreeNode("Unlock");
            System.Windows.Forms.TreeNode treeNode105 = new System.Windows.Forms.TreeNode("NDEF", new System.Windows.Forms.TreeNode[] {
            treeNode101,
            treeNode102,
            treeNode103,
            treeNode104});
            System.Windows.Forms.TreeNode treeNode106 = new System.Windows.Forms.TreeNode("SRTAG", new System.Windows.Forms.TreeNode[] {
            treeNode97,
            treeNode98,
            treeNode99,
            treeNode100,
            treeNode105});
            System.Windows.Forms.TreeNode treeNode107 = new System.Windows.Forms.TreeNode("Thailand 7-11");
            System.Windows.Forms.TreeNode treeNode108 = new System.Windows.Forms.TreeNode("Pay Wave/Pass");
            System.Windows.Forms.TreeNode treeNode109 = new System.Windows.Forms.TreeNode("Special", new System.Windows.Forms.TreeNode[] {
            treeNode107,
            treeNode108});
            System.Windows.Forms.TreeNode treeNode110 = new System.Windows.Forms.TreeNode("ISO14443A", new System.Windows.Forms.TreeNode[] {
            treeNode27,
            treeNode33,
            treeNode36,
            treeNode41,
            treeNode43,
            treeNode46,
            treeNode50,
            treeNode54,
            treeNode92,
            treeNode96,
            treeNode106,
            treeNode109});
            System.Windows.Forms.TreeNode treeNode111 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode112 = new System.Windows.Forms.TreeNode("APDU(T=CL)");
            System.Windows.Forms.TreeNode treeNode113 = new System.Windows.Forms.TreeNode("Deselect");
            System.Windows.Forms.TreeNode treeNode114 = new System.Windows.Forms.TreeNode("Standard", new System.Windows.Forms.TreeNode[] {
            treeNode111,
            treeNode112,
            treeNode113});
            System.Windows.Forms.TreeNode treeNode115 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode116 = new System.Windows.Forms.TreeNode("Get Information");
            System.Windows.Forms.TreeNode treeNode117 = new System.Windows.Forms.TreeNode("Get Transaction Record");
            System.Windows.Forms.TreeNode treeNode118 = new System.Windows.Forms.TreeNode("Cepas", new System.Windows.Forms.TreeNode[] {
            treeNode115,
            treeNode116,
            treeNode117});
            System.Windows.Forms.TreeNode treeNode119 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode120 = new System.Windows.Forms.TreeNode("Read Block");
            System.Windows.Forms.TreeNode treeNode121 = new System.Windows.Forms.TreeNode("Write Block");
            System.Windows.Forms.TreeNode treeNode122 = new System.Windows.Forms.TreeNode("SRI Series", new System.Windows.Forms.TreeNode[] {
            treeNode119,
            treeNode120,
            treeNode121});
            System.Windows.Forms.TreeNode treeNode123 = new System.Windows.Forms.TreeNode("Authenticate");
            System.Windows.Forms.TreeNode treeNode124 = new System.Windows.Forms.TreeNode("Read Data");
            System.Windows.Forms.TreeNode treeNode125 = new System.Windows.Forms.TreeNode("Read Photo");
            System.Windows.Forms.TreeNode treeNode126 = new System.Windows.Forms.TreeNode("Japan Driver License", new System.Windows.Forms.TreeNode[] {
            treeNode123,
            treeNode124,
            treeNode125});
            System.Windows.Forms.TreeNode treeNode127 = new System.Windows.Forms.TreeNode("Pay Wave/Pass");
            System.Windows.Forms.TreeNode treeNode128 = new System.Windows.Forms.TreeNode("Special", new System.Windows.Forms.TreeNode[] {
            treeNode127});
            System.Windows.Forms.TreeNode treeNode129 = new System.Windows.Forms.TreeNode("ISO14443B", new System.Windows.Forms.TreeNode[] {
            treeNode114,
            treeNode118,
            treeNode122,
            treeNode126,
            treeNode128});
            System.Windows.Forms.TreeNode treeNode130 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode131 = new System.Windows.Forms.TreeNode("Stay Quiet");
            System.Windows.Forms.TreeNode treeNode132 = new System.Windows.Forms.TreeNode("Read Block");
            System.Windows.Forms.TreeNode treeNode133 = new System.Windows.Forms.TreeNode("Write Block");
            System.Windows.Forms.TreeNode treeNode134 = new System.Windows.Forms.TreeNode("Read Multiple Block");
            System.Windows.Forms.TreeNode treeNode135 = new System.Windows.Forms.TreeNode("Lock Block");
            System.Windows.Forms.TreeNode treeNode136 = new System.Windows.Forms.TreeNode("Get Block Security Status");
            System.Windows.Forms.TreeNode treeNode137 = new System.Windows.Forms.TreeNode("Standard", new System.Windows.Forms.TreeNode[] {
            treeNode130,
            treeNode131,
            treeNode132,
            treeNode133,
            treeNode134,
            treeNode135,
            treeNode136});
            System.Windows.Forms.TreeNode treeNode138 = new System.Windows.Forms.TreeNode("Write EH");
            System.Windows.Forms.TreeNode treeNode139 = new System.Windows.Forms.TreeNode("ST M24LR", new System.Windows.Forms.TreeNode[] {
            treeNode138});
            System.Windows.Forms.TreeNode treeNode140 = new System.Windows.Forms.TreeNode("ISO15693", new System.Windows.Forms.TreeNode[] {
            treeNode137,
            treeNode139});
            System.Windows.Forms.TreeNode treeNode141 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode142 = new System.Windows.Forms.TreeNode("PicoTag", new System.Windows.Forms.TreeNode[] {
            treeNode141});
            System.Windows.Forms.TreeNode treeNode143 = new System.Windows.Forms.TreeNode("Get UID");
            System.Windows.Forms.TreeNode treeNode144 = new System.Windows.Forms.TreeNode("Felica", new System.Windows.Forms.TreeNode[] {
            treeNode143});
            System.Windows.Forms.TreeNode treeNode145 = new System.Windows.Forms.TreeNode("Get ATR");
            System.Windows.Forms.TreeNode treeNode146 = new System.Windows.Forms.TreeNode("APDU");
            System.Windows.Forms.TreeNode treeNode147 = new System.Windows.Forms.TreeNode("Standard", new System.Windows.Forms.TreeNode[] {
            treeNode145,
            treeNode146});
            System.Windows.Forms.TreeNode treeNode148 = new System.Windows.Forms.TreeNode("National Health IC Card");
            System.Windows.Forms.TreeNode treeNode149 = new System.Windows.Forms.TreeNode("Debit Card(Taiwan)");
            System.Windows.Forms.TreeNode treeNode150 = new System.Windows.Forms.TreeNode("Pay Wave/Pass");
            System.Windows.Forms.TreeNode treeNode151 = new System.Windows.Forms.TreeNode("Special", new System.Windows.Forms.TreeNode[] {
            treeNode148,
            treeNode149,
            treeNode150});
            System.Windows.Forms.TreeNode treeNode152 = new System.Windows.Forms.TreeNode("ISO7816", new System.Windows.Forms.TreeNode[] {
            treeNode147,
            treeNode151});
            System.Windows.Forms.TreeNode treeNode153 = new System.Windows.Forms.TreeNode("Get MRZ");
            System.Windows.Forms.TreeNode treeNode154 = new System.Windows.Forms.TreeNode("Authenticate");
            System.Windows.Forms.TreeNode treeNode155 = new System.Windows.Forms.TreeNode("EF.COM");
            System.Windows.Forms.TreeNode treeNode156 = new System.Windows.Forms.TreeNode("EF.DG1");
            System.Windows.Forms.TreeNode treeNode157 = new System.Windows.Forms.TreeNode("EF.DG2");
            System.Windows.Forms.TreeNode treeNode158 = new System.Windows.Forms.TreeNode("EF.DG11");
            System.Windows.Forms.TreeNode treeNode159 = new System.Windows.Forms.TreeNode("EF.DG12");
            System.Windows.Forms.TreeNode treeNode160 = new System.Windows.Forms.TreeNode("EF.DG13");
            System.Windows.Forms.TreeNode treeNode161 = new System.Windows.Forms.TreeNode("ePassport", new System.Windows.Forms.TreeNode[] {
            treeNode153,
            treeNode154,
            treeNode155,
            treeNode156,
            treeNode157,
            treeNode158,
            treeNode159,
            treeNode160});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommandList));
            this.trvCommands = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // trvCommands
            // 
            this.trvCommands.BackColor = System.Drawing.Color.LightSkyBlue;
            this.trvCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvCommands.FullRowSelect = true;
            this.trvCommands.Location = new System.Drawing.Point(0, 0);
            this.trvCommands.Name = "trvCommands";
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "Node0";
            treeNode1.Text = "Set Communication Protocol";
            treeNode2.ImageIndex = 1;
            treeNode2.Name = "Node0";
            treeNode2.Text = "Auto Polling";
            treeNode3.ImageIndex = 1;
            treeNode3.Name = "Node1";
            treeNode3.Text = "LED";
            treeNode4.Name = "Node2";
            treeNode4.Text = "Buzzer";
            treeNode5.Name = "Node3";
            treeNode5.Text = "Reset";
            treeNode6.Name = "Node0";
            treeNode6.Text = "Initialize Beep";
            treeNode7.Name = "Node0";
            treeNode7.Text = "Set Machine ID";
            treeNode8.Name = "Node2";
            treeNode8.Text = "Get Machine ID";
            treeNode9.Name = "Node0";
            treeNode9.Text = "Output Interface";
            treeNode10.Name = "Node0";
            treeNode10.Text = "RF Power";
            treeNode11.Name = "Node0";
            treeNode11.Text = "Auto Execute";
            treeNode12.Name = "Node2";
            treeNode12.Text = "Preamble";
            treeNode13.Name = "Node3";
            treeNode13.Text = "Postamble";
            treeNode14.Name = "Node4";
            treeNode14.Text = "Data Type";
            treeNode15.Name = "Node5";
            treeNode15.Text = "Data Invert";
            treeNode16.Name = "Node0";
            treeNode16.Text = "Data Size";
            treeNode17.Name = "Node0";
            treeNode17.Text = "Default";
            treeNode18.Name = "Node1";
            treeNode18.Text = "Config Output Format";
            treeNode19.Name = "Node0";
            treeNode19.Text = "Baudrate";
            treeNode20.Name = "Node0";
            treeNode20.Text = "Data Transfer";
            treeNode21.Name = "Node0";
            treeNode21.Text = "General";
            treeNode22.Name = "Node5";
            treeNode22.Text = "Get UID";
            treeNode23.Name = "Node6";
            treeNode23.Text = "RATS";
            treeNode24.Name = "Node0";
            treeNode24.Text = "Halt";
            treeNode25.Name = "Node8";
            treeNode25.Text = "APDU(T=CL)";
            treeNode26.Name = "Node9";
            treeNode26.Text = "Deselect";
            treeNode27.Name = "Node3";
            treeNode27.Text = "Standard";
            treeNode28.Name = "Node2";
            treeNode28.Text = "Get UID";
            treeNode29.Name = "Node3";
            treeNode29.Text = "Read Data";
            treeNode30.Name = "Node0";
            treeNode30.Text = "Write Data";
            treeNode31.Name = "Node0";
            treeNode31.Text = "Get Rental Code";
            treeNode32.Name = "Node1";
            treeNode32.Text = "Set Rental Code";
            treeNode33.Name = "Node1";
            treeNode33.Text = "CYTEREN";
            treeNode34.Name = "Node2";
            treeNode34.Text = "Read Page";
            treeNode35.Name = "Node3";
            treeNode35.Text = "Write Page";
            treeNode36.Name = "Node1";
            treeNode36.Text = "NTag Series";
            treeNode37.Name = "Node0";
            treeNode37.Text = "Read Block";
            treeNode38.Name = "Node1";
            treeNode38.Text = "Write Block";
            treeNode39.Name = "Node0";
            treeNode39.Text = "Increase";
            treeNode40.Name = "Node0";
            treeNode40.Text = "Decrease";
            treeNode41.Name = "Node4";
            treeNode41.Text = "Mifare Classic";
            treeNode42.Name = "Node1";
            treeNode42.Text = "Test";
            treeNode43.Name = "Node0";
            treeNode43.Text = "Mifare Plus";
            treeNode44.Name = "Node3";
            treeNode44.Text = "Read Page";
            treeNode45.Name = "Node4";
            treeNode45.Text = "Write Page";
            treeNode46.Name = "Node2";
            treeNode46.Text = "Mifare Ultralight";
            treeNode47.Name = "Node6";
            treeNode47.Text = "Read Page";
            treeNode48.Name = "Node7";
            treeNode48.Text = "Write Page";
            treeNode49.Name = "Node8";
            treeNode49.Text = "Authenticate";
            treeNode50.Name = "Node5";
            treeNode50.Text = "Mifare Ultralight C";
            treeNode51.Name = "Node2";
            treeNode51.Text = "Read Page";
            treeNode52.Name = "Node3";
            treeNode52.Text = "Write Page";
            treeNode53.Name = "Node4";
            treeNode53.Text = "Authenticate";
            treeNode54.Name = "Node1";
            treeNode54.Text = "Mifare Ultralight EV1";
            treeNode55.Name = "Node4";
            treeNode55.Text = "Authenticate";
            treeNode56.Name = "Node5";
            treeNode56.Text = "Change Key Settings";
            treeNode57.Name = "Node6";
            treeNode57.Text = "Change Key";
            treeNode58.Name = "Node0";
            treeNode58.Text = "Change Master Key";
            treeNode59.Name = "Node7";
            treeNode59.Text = "Key Version";
            treeNode60.Name = "Node0";
            treeNode60.Text = "Security Level";
            treeNode61.Name = "Node13";
            treeNode61.Text = "Select Application";
            treeNode62.Name = "Node8";
            treeNode62.Text = "Create Application";
            treeNode63.Name = "Node9";
            treeNode63.Text = "Delete Application";
            treeNode64.Name = "Node10";
            treeNode64.Text = "Get Application IDs";
            treeNode65.Name = "Node11";
            treeNode65.Text = "Free Memory";
            treeNode66.Name = "Node12";
            treeNode66.Text = "Get Key Settings";
            treeNode67.Name = "Node14";
            treeNode67.Text = "Format PICC";
            treeNode68.Name = "Node15";
            treeNode68.Text = "Get Version";
            treeNode69.Name = "Node1";
            treeNode69.Text = "PICC Level";
            treeNode70.Name = "Node16";
            treeNode70.Text = "Get File IDs";
            treeNode71.Name = "Node17";
            treeNode71.Text = "Get File Settings";
            treeNode72.Name = "Node18";
            treeNode72.Text = "Change File Settings";
            treeNode73.Name = "Node4";
            treeNode73.Text = "Create Standard Data File";
            treeNode74.Name = "Node5";
            treeNode74.Text = "Create Backup Data File";
            treeNode75.Name = "Node6";
            treeNode75.Text = "Create Value File";
            treeNode76.Name = "Node7";
            treeNode76.Text = "Create Linear Record File";
            treeNode77.Name = "Node8";
            treeNode77.Text = "Create Cyclic Record File";
            treeNode78.Name = "Node9";
            treeNode78.Text = "Delete File";
            treeNode79.Name = "Node2";
            treeNode79.Text = "Application Level";
            treeNode80.Name = "Node10";
            treeNode80.Text = "Read Data";
            treeNode81.Name = "Node11";
            treeNode81.Text = "Write Data";
            treeNode82.Name = "Node12";
            treeNode82.Text = "Get Value";
            treeNode83.Name = "Node13";
            treeNode83.Text = "Credit";
            treeNode84.Name = "Node14";
            treeNode84.Text = "Debit";
            treeNode85.Name = "Node15";
            treeNode85.Text = "Limited Credit";
            treeNode86.Name = "Node17";
            treeNode86.Text = "Read Records";
            treeNode87.Name = "Node16";
            treeNode87.Text = "Write Record";
            treeNode88.Name = "Node18";
            treeNode88.Text = "Clear Record File";
            treeNode89.Name = "Node19";
            treeNode89.Text = "Commit Transaction";
            treeNode90.Name = "Node20";
            treeNode90.Text = "Abort Transaction";
            treeNode91.Name = "Node3";
            treeNode91.Text = "Data Manipulation";
            treeNode92.Name = "Node9";
            treeNode92.Text = "Mifare Desfire EV1";
            treeNode93.Name = "Node22";
            treeNode93.Text = "Get UID";
            treeNode94.Name = "Node23";
            treeNode94.Text = "Read Data";
            treeNode95.Name = "Node24";
            treeNode95.Text = "Write Data";
            treeNode96.Name = "Node21";
            treeNode96.Text = "Innovision";
            treeNode97.Name = "Node1";
            treeNode97.Text = "Active Card";
            treeNode98.Name = "Node2";
            treeNode98.Text = "Select File";
            treeNode99.Name = "Node3";
            treeNode99.Text = "Read Data";
            treeNode100.Name = "Node4";
            treeNode100.Text = "Write Data";
            treeNode101.Name = "Node5";
            treeNode101.Text = "Authentication";
            treeNode102.Name = "Node6";
            treeNode102.Text = "Change Key";
            treeNode103.Name = "Node7";
            treeNode103.Text = "Lock";
            treeNode104.Name = "Node8";
            treeNode104.Text = "Unlock";
            treeNode105.Name = "Node0";
            treeNode105.Text = "NDEF";
            treeNode106.Name = "Node0";
            treeNode106.Text = "SRTAG";
            treeNode107.Name = "Node26";
            treeNode107.Text = "Thailand 7-11";
            treeNode108.Name = "Node27";
            treeNode108.Text = "Pay Wave/Pass";
            treeNode109.Name = "Node25";
            treeNode109.Text = "Special";
            treeNode110.Name = "Node0";
            treeNode110.Text = "ISO14443A";
            treeNode111.Name = "Node28";
            treeNode111.Text = "Get UID";
            treeNode112.Name = "Node30";
            treeNode112.Text = "APDU(T=CL)";
            treeNode113.Name = "Node3";
            treeNode113.Text = "Deselect";
            treeNode114.Name = "Node2";
            treeNode114.Text = "Standard";
            treeNode115.Name = "Node33";
            treeNode115.Text = "Get UID";
            treeNode116.Name = "Node0";
            treeNode116.Text = "Get Information";
            treeNode117.Name = "Node0";
            treeNode117.Text = "Get Transaction Record";
            treeNode118.Name = "Node32";
            treeNode118.Text = "Cepas";
            treeNode119.Name = "Node35";
            treeNode119.Text = "Get UID";
            treeNode120.Name = "Node36";
            treeNode120.Text = "Read Block";
            treeNode121.Name = "Node37";
            treeNode121.Text = "Write Block";
            treeNode122.Name = "Node34";
            treeNode122.Text = "SRI Series";
            treeNode123.Name = "Node1";
            treeNode123.Text = "Authenticate";
            treeNode124.Name = "Node2";
            treeNode124.Text = "Read Data";
            treeNode125.Name = "Node0";
            treeNode125.Text = "Read Photo";
            treeNode126.Name = "Node0";
            treeNode126.Text = "Japan Driver License";
            treeNode127.Name = "Node39";
            treeNode127.Text = "Pay Wave/Pass";
            treeNode128.Name = "Node38";
            treeNode128.Text = "Special";
            treeNode129.Name = "Node1";
            treeNode129.Text = "ISO14443B";
            treeNode130.Name = "Node41";
            treeNode130.Text = "Get UID";
            treeNode131.Name = "Node0";
            treeNode131.Text = "Stay Quiet";
            treeNode132.Name = "Node42";
            treeNode132.Text = "Read Block";
            treeNode133.Name = "Node43";
            treeNode133.Text = "Write Block";
            treeNode134.Name = "Node0";
            treeNode134.Text = "Read Multiple Block";
            treeNode135.Name = "Node0";
            treeNode135.Text = "Lock Block";
            treeNode136.Name = "Node0";
            treeNode136.Text = "Get Block Security Status";
            treeNode137.Name = "Node0";
            treeNode137.Text = "Standard";
            treeNode138.Name = "Node1";
            treeNode138.Text = "Write EH";
            treeNode139.Name = "Node0";
            treeNode139.Text = "ST M24LR";
            treeNode140.Name = "Node40";
            treeNode140.Text = "ISO15693";
            treeNode141.Name = "Node45";
            treeNode141.Text = "Get UID";
            treeNode142.Name = "Node44";
            treeNode142.Text = "PicoTag";
            treeNode143.Name = "Node48";
            treeNode143.Text = "Get UID";
            treeNode144.Name = "Node47";
            treeNode144.Text = "Felica";
            treeNode145.Name = "Node51";
            treeNode145.Text = "Get ATR";
            treeNode146.Name = "Node52";
            treeNode146.Text = "APDU";
            treeNode147.Name = "Node50";
            treeNode147.Text = "Standard";
            treeNode148.Name = "Node54";
            treeNode148.Text = "National Health IC Card";
            treeNode149.Name = "Node55";
            treeNode149.Text = "Debit Card(Taiwan)";
            treeNode150.Name = "Node56";
            treeNode150.Text = "Pay Wave/Pass";
            treeNode151.Name = "Node53";
            treeNode151.Text = "Special";
            treeNode152.Name = "Node49";
            treeNode152.Text = "ISO7816";
            treeNode153.Name = "Node0";
            treeNode153.Text = "Get MRZ";
            treeNode154.Name = "Node0";
            treeNode154.Text = "Authenticate";
            treeNode155.Name = "Node0";
            treeNode155.Text = "EF.COM";
            treeNode156.Name = "Node0";
            treeNode156.Text = "EF.DG1";
            treeNode157.Name = "Node1";
            treeNode157.Text = "EF.DG2";
            treeNode158.Name = "Node2";
            treeNode158.Text = "EF.DG11";
            treeNode159.Name = "Node2";
            treeNode159.Text = "EF.DG12";
            treeNode160.Name = "Node3";
            treeNode160.Text = "EF.DG13";
            treeNode161.Name = "Node0";
            treeNode161.Text = "ePassport";
            this.trvCommands.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode21,
            treeNode110,
            treeNode129,
            treeNode140,
            treeNode142,
            treeNode144,
            treeNode152,
            treeNode161});
            this.trvCommands.Size = new System.Drawing.Size(402, 485);
            this.trvCommands.TabIndex = 0;
            this.trvCommands.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvCommands_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Documents-icon (1).png");
            this.imageList1.Images.SetKeyName(1, "RUN-icon.png");
            // 
            // frmCommandList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 485);
            this.Controls.Add(this.trvCommands);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmCommandList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " Command List";
            this.Load += new System.EventHandler(this.frmCommandList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private TreeView trvCommands;
        private ImageList imageList1;



    }

}
