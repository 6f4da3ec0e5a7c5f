namespace TelvaRia
{
    partial class frmEPassport_GetInfo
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEPassport_GetInfo));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.labCommand = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSendCommmand = new System.Windows.Forms.ToolStripButton();
            this.btnInformation = new System.Windows.Forms.ToolStripButton();
            this.label10 = new System.Windows.Forms.Label();
            this.txtExpiryDay = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtExpiryMonth = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtExpiryYear = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBirthDay = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtBirthMonth = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBirthYear = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPassportNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rbISO14443A = new System.Windows.Forms.RadioButton();
            this.rbISO14443B = new System.Windows.Forms.RadioButton();
            this.rbISO7816 = new System.Windows.Forms.RadioButton();
            this.chkReadImage = new System.Windows.Forms.CheckBox();
            this.txtDG_13 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtDG_12 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtDG_11 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDG_2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDG_1 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtDG_COM = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labDGCOM_5C_Data = new System.Windows.Forms.Label();
            this.labDGCOM_5C_Len = new System.Windows.Forms.Label();
            this.labDGCOM_5C = new System.Windows.Forms.Label();
            this.labDGCOM_5F36_Data = new System.Windows.Forms.Label();
            this.labDGCOM_5F36_Len = new System.Windows.Forms.Label();
            this.labDGCOM_5F36 = new System.Windows.Forms.Label();
            this.labDGCOM_5F01_Data = new System.Windows.Forms.Label();
            this.labDGCOM_5F01_Len = new System.Windows.Forms.Label();
            this.labDGCOM_5F01 = new System.Windows.Forms.Label();
            this.labDGCOM_Len = new System.Windows.Forms.Label();
            this.labDGCOM_TagFile = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtMRZ = new System.Windows.Forms.TextBox();
            this.labDG1_5F1F_Data = new System.Windows.Forms.Label();
            this.labDG1_5F1F_Len = new System.Windows.Forms.Label();
            this.labDG1_5F1F = new System.Windows.Forms.Label();
            this.labDG1_Len = new System.Windows.Forms.Label();
            this.labDG1_TagFile = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.trvDG2_FP = new System.Windows.Forms.TreeView();
            this.label25 = new System.Windows.Forms.Label();
            this.trvDG12_ImgHdr = new System.Windows.Forms.TreeView();
            this.label24 = new System.Windows.Forms.Label();
            this.trvDG2_BHT = new System.Windows.Forms.TreeView();
            this.label23 = new System.Windows.Forms.Label();
            this.labDG2_Imgs = new System.Windows.Forms.Label();
            this.labDG2_Len = new System.Windows.Forms.Label();
            this.labDG2_TagFile = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.trvDG11 = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.labDG11_Names = new System.Windows.Forms.Label();
            this.labDG11_A0 = new System.Windows.Forms.Label();
            this.labDG11_TagsCount = new System.Windows.Forms.Label();
            this.labDG11_Len = new System.Windows.Forms.Label();
            this.labDG11_TagFile = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.trvDG12 = new System.Windows.Forms.TreeView();
            this.label19 = new System.Windows.Forms.Label();
            this.labDG12_Names = new System.Windows.Forms.Label();
            this.labDG12_A0 = new System.Windows.Forms.Label();
            this.labDG12_TagsCount = new System.Windows.Forms.Label();
            this.labDG12_Len = new System.Windows.Forms.Label();
            this.labDG12_TagFile = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labCommand,
            this.toolStripSeparator1,
            this.btnSendCommmand,
            this.btnInformation});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(470, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // labCommand
            // 
            this.labCommand.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCommand.Name = "labCommand";
            this.labCommand.Size = new System.Drawing.Size(196, 36);
            this.labCommand.Text = "ePassport → Get Information";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // btnSendCommmand
            // 
            this.btnSendCommmand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSendCommmand.Image = ((System.Drawing.Image)(resources.GetObject("btnSendCommmand.Image")));
            this.btnSendCommmand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendCommmand.Name = "btnSendCommmand";
            this.btnSendCommmand.Size = new System.Drawing.Size(36, 36);
            this.btnSendCommmand.Text = "Send Command";
            this.btnSendCommmand.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSendCommmand.Click += new System.EventHandler(this.btnSendCommmand_Click);
            // 
            // btnInformation
            // 
            this.btnInformation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInformation.Image = ((System.Drawing.Image)(resources.GetObject("btnInformation.Image")));
            this.btnInformation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInformation.Name = "btnInformation";
            this.btnInformation.Size = new System.Drawing.Size(36, 36);
            this.btnInformation.Text = "Information";
            this.btnInformation.Click += new System.EventHandler(this.btnInformation_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(327, 139);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 14);
            this.label10.TabIndex = 45;
            this.label10.Text = "Day";
            // 
            // txtExpiryDay
            // 
            this.txtExpiryDay.Location = new System.Drawing.Point(294, 136);
            this.txtExpiryDay.MaxLength = 2;
            this.txtExpiryDay.Name = "txtExpiryDay";
            this.txtExpiryDay.Size = new System.Drawing.Size(27, 22);
            this.txtExpiryDay.TabIndex = 44;
            this.txtExpiryDay.Text = "1";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(246, 139);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 14);
            this.label11.TabIndex = 43;
            this.label11.Text = "Month";
            // 
            // txtExpiryMonth
            // 
            this.txtExpiryMonth.Location = new System.Drawing.Point(213, 136);
            this.txtExpiryMonth.MaxLength = 2;
            this.txtExpiryMonth.Name = "txtExpiryMonth";
            this.txtExpiryMonth.Size = new System.Drawing.Size(27, 22);
            this.txtExpiryMonth.TabIndex = 42;
            this.txtExpiryMonth.Text = "1";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(172, 139);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 14);
            this.label12.TabIndex = 41;
            this.label12.Text = "Year";
            // 
            // txtExpiryYear
            // 
            this.txtExpiryYear.Location = new System.Drawing.Point(123, 136);
            this.txtExpiryYear.MaxLength = 4;
            this.txtExpiryYear.Name = "txtExpiryYear";
            this.txtExpiryYear.Size = new System.Drawing.Size(43, 22);
            this.txtExpiryYear.TabIndex = 40;
            this.txtExpiryYear.Text = "2030";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 139);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(105, 14);
            this.label13.TabIndex = 39;
            this.label13.Text = "Date of expiry";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(327, 111);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 14);
            this.label9.TabIndex = 38;
            this.label9.Text = "Day";
            // 
            // txtBirthDay
            // 
            this.txtBirthDay.Location = new System.Drawing.Point(294, 108);
            this.txtBirthDay.MaxLength = 2;
            this.txtBirthDay.Name = "txtBirthDay";
            this.txtBirthDay.Size = new System.Drawing.Size(27, 22);
            this.txtBirthDay.TabIndex = 37;
            this.txtBirthDay.Text = "1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(246, 111);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 14);
            this.label8.TabIndex = 36;
            this.label8.Text = "Month";
            // 
            // txtBirthMonth
            // 
            this.txtBirthMonth.Location = new System.Drawing.Point(213, 108);
            this.txtBirthMonth.MaxLength = 2;
            this.txtBirthMonth.Name = "txtBirthMonth";
            this.txtBirthMonth.Size = new System.Drawing.Size(27, 22);
            this.txtBirthMonth.TabIndex = 35;
            this.txtBirthMonth.Text = "1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(172, 111);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 14);
            this.label7.TabIndex = 34;
            this.label7.Text = "Year";
            // 
            // txtBirthYear
            // 
            this.txtBirthYear.Location = new System.Drawing.Point(123, 108);
            this.txtBirthYear.MaxLength = 4;
            this.txtBirthYear.Name = "txtBirthYear";
            this.txtBirthYear.Size = new System.Drawing.Size(43, 22);
            this.txtBirthYear.TabIndex = 33;
            this.txtBirthYear.Text = "1990";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 111);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 14);
            this.label6.TabIndex = 32;
            this.label6.Text = "Date of birth";
            // 
            // txtPassportNo
            // 
            this.txtPassportNo.Location = new System.Drawing.Point(123, 80);
            this.txtPassportNo.MaxLength = 9;
            this.txtPassportNo.Name = "txtPassportNo";
            this.txtPassportNo.Size = new System.Drawing.Size(100, 22);
            this.txtPassportNo.TabIndex = 31;
            this.txtPassportNo.Text = "A12345678";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 14);
            this.label5.TabIndex = 30;
            this.label5.Text = "Passport No.";
            // 
            // rbISO14443A
            // 
            this.rbISO14443A.AutoSize = true;
            this.rbISO14443A.Checked = true;
            this.rbISO14443A.Location = new System.Drawing.Point(15, 51);
            this.rbISO14443A.Name = "rbISO14443A";
            this.rbISO14443A.Size = new System.Drawing.Size(88, 18);
            this.rbISO14443A.TabIndex = 46;
            this.rbISO14443A.TabStop = true;
            this.rbISO14443A.Text = "ISO14443A";
            this.rbISO14443A.UseVisualStyleBackColor = true;
            // 
            // rbISO14443B
            // 
            this.rbISO14443B.AutoSize = true;
            this.rbISO14443B.Location = new System.Drawing.Point(123, 51);
            this.rbISO14443B.Name = "rbISO14443B";
            this.rbISO14443B.Size = new System.Drawing.Size(88, 18);
            this.rbISO14443B.TabIndex = 47;
            this.rbISO14443B.Text = "ISO14443B";
            this.rbISO14443B.UseVisualStyleBackColor = true;
            // 
            // rbISO7816
            // 
            this.rbISO7816.AutoSize = true;
            this.rbISO7816.Location = new System.Drawing.Point(228, 51);
            this.rbISO7816.Name = "rbISO7816";
            this.rbISO7816.Size = new System.Drawing.Size(74, 18);
            this.rbISO7816.TabIndex = 48;
            this.rbISO7816.Text = "ISO7816";
            this.rbISO7816.UseVisualStyleBackColor = true;
            // 
            // chkReadImage
            // 
            this.chkReadImage.AutoSize = true;
            this.chkReadImage.Location = new System.Drawing.Point(15, 169);
            this.chkReadImage.Name = "chkReadImage";
            this.chkReadImage.Size = new System.Drawing.Size(96, 18);
            this.chkReadImage.TabIndex = 49;
            this.chkReadImage.Text = "Read Image";
            this.chkReadImage.UseVisualStyleBackColor = true;
            // 
            // txtDG_13
            // 
            this.txtDG_13.BackColor = System.Drawing.Color.Black;
            this.txtDG_13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.txtDG_13.Location = new System.Drawing.Point(568, 154);
            this.txtDG_13.Name = "txtDG_13";
            this.txtDG_13.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDG_13.Size = new System.Drawing.Size(240, 22);
            this.txtDG_13.TabIndex = 61;
            this.txtDG_13.Visible = false;
            this.txtDG_13.WordWrap = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(568, 137);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(168, 14);
            this.label21.TabIndex = 60;
            this.label21.Text = "DG.13(Optional Details)";
            this.label21.Visible = false;
            // 
            // txtDG_12
            // 
            this.txtDG_12.BackColor = System.Drawing.Color.Black;
            this.txtDG_12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.txtDG_12.Location = new System.Drawing.Point(568, 112);
            this.txtDG_12.Name = "txtDG_12";
            this.txtDG_12.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDG_12.Size = new System.Drawing.Size(240, 22);
            this.txtDG_12.TabIndex = 59;
            this.txtDG_12.Visible = false;
            this.txtDG_12.WordWrap = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(568, 95);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(245, 14);
            this.label15.TabIndex = 58;
            this.label15.Text = "DG.12(Additional Document Details)";
            this.label15.Visible = false;
            // 
            // txtDG_11
            // 
            this.txtDG_11.BackColor = System.Drawing.Color.Black;
            this.txtDG_11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.txtDG_11.Location = new System.Drawing.Point(568, 70);
            this.txtDG_11.Name = "txtDG_11";
            this.txtDG_11.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDG_11.Size = new System.Drawing.Size(240, 22);
            this.txtDG_11.TabIndex = 57;
            this.txtDG_11.Visible = false;
            this.txtDG_11.WordWrap = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(568, 53);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(245, 14);
            this.label14.TabIndex = 56;
            this.label14.Text = "DG.11(Additional Personal Details)";
            this.label14.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(894, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 14);
            this.label4.TabIndex = 55;
            this.label4.Text = "DG.2";
            this.label4.Visible = false;
            // 
            // txtDG_2
            // 
            this.txtDG_2.BackColor = System.Drawing.Color.Black;
            this.txtDG_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.txtDG_2.Location = new System.Drawing.Point(894, 151);
            this.txtDG_2.MaxLength = 65535;
            this.txtDG_2.Multiline = true;
            this.txtDG_2.Name = "txtDG_2";
            this.txtDG_2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDG_2.Size = new System.Drawing.Size(542, 71);
            this.txtDG_2.TabIndex = 54;
            this.txtDG_2.Visible = false;
            this.txtDG_2.WordWrap = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(894, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(280, 14);
            this.label3.TabIndex = 53;
            this.label3.Text = "DG.1(Machine Readable Zone Information)";
            this.label3.Visible = false;
            // 
            // txtDG_1
            // 
            this.txtDG_1.BackColor = System.Drawing.Color.Black;
            this.txtDG_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.txtDG_1.Location = new System.Drawing.Point(894, 109);
            this.txtDG_1.Name = "txtDG_1";
            this.txtDG_1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDG_1.Size = new System.Drawing.Size(542, 22);
            this.txtDG_1.TabIndex = 52;
            this.txtDG_1.Visible = false;
            this.txtDG_1.WordWrap = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(894, 51);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(203, 14);
            this.label16.TabIndex = 51;
            this.label16.Text = "DG.COM(Common Data Elements)";
            this.label16.Visible = false;
            // 
            // txtDG_COM
            // 
            this.txtDG_COM.BackColor = System.Drawing.Color.Black;
            this.txtDG_COM.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.txtDG_COM.Location = new System.Drawing.Point(894, 68);
            this.txtDG_COM.Name = "txtDG_COM";
            this.txtDG_COM.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDG_COM.Size = new System.Drawing.Size(542, 22);
            this.txtDG_COM.TabIndex = 50;
            this.txtDG_COM.Visible = false;
            this.txtDG_COM.WordWrap = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(374, 51);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(175, 136);
            this.tabControl1.TabIndex = 62;
            this.tabControl1.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labDGCOM_5C_Data);
            this.tabPage1.Controls.Add(this.labDGCOM_5C_Len);
            this.tabPage1.Controls.Add(this.labDGCOM_5C);
            this.tabPage1.Controls.Add(this.labDGCOM_5F36_Data);
            this.tabPage1.Controls.Add(this.labDGCOM_5F36_Len);
            this.tabPage1.Controls.Add(this.labDGCOM_5F36);
            this.tabPage1.Controls.Add(this.labDGCOM_5F01_Data);
            this.tabPage1.Controls.Add(this.labDGCOM_5F01_Len);
            this.tabPage1.Controls.Add(this.labDGCOM_5F01);
            this.tabPage1.Controls.Add(this.labDGCOM_Len);
            this.tabPage1.Controls.Add(this.labDGCOM_TagFile);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(167, 109);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "DG.COM";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labDGCOM_5C_Data
            // 
            this.labDGCOM_5C_Data.AutoSize = true;
            this.labDGCOM_5C_Data.Location = new System.Drawing.Point(6, 222);
            this.labDGCOM_5C_Data.Name = "labDGCOM_5C_Data";
            this.labDGCOM_5C_Data.Size = new System.Drawing.Size(42, 14);
            this.labDGCOM_5C_Data.TabIndex = 10;
            this.labDGCOM_5C_Data.Text = "Data:";
            this.labDGCOM_5C_Data.UseWaitCursor = true;
            // 
            // labDGCOM_5C_Len
            // 
            this.labDGCOM_5C_Len.AutoSize = true;
            this.labDGCOM_5C_Len.Location = new System.Drawing.Point(6, 201);
            this.labDGCOM_5C_Len.Name = "labDGCOM_5C_Len";
            this.labDGCOM_5C_Len.Size = new System.Drawing.Size(56, 14);
            this.labDGCOM_5C_Len.TabIndex = 9;
            this.labDGCOM_5C_Len.Text = "Length:";
            this.labDGCOM_5C_Len.UseWaitCursor = true;
            // 
            // labDGCOM_5C
            // 
            this.labDGCOM_5C.AutoSize = true;
            this.labDGCOM_5C.Location = new System.Drawing.Point(6, 178);
            this.labDGCOM_5C.Name = "labDGCOM_5C";
            this.labDGCOM_5C.Size = new System.Drawing.Size(35, 14);
            this.labDGCOM_5C.TabIndex = 8;
            this.labDGCOM_5C.Text = "Tag:";
            this.labDGCOM_5C.UseWaitCursor = true;
            // 
            // labDGCOM_5F36_Data
            // 
            this.labDGCOM_5F36_Data.AutoSize = true;
            this.labDGCOM_5F36_Data.Location = new System.Drawing.Point(6, 144);
            this.labDGCOM_5F36_Data.Name = "labDGCOM_5F36_Data";
            this.labDGCOM_5F36_Data.Size = new System.Drawing.Size(42, 14);
            this.labDGCOM_5F36_Data.TabIndex = 7;
            this.labDGCOM_5F36_Data.Text = "Data:";
            this.labDGCOM_5F36_Data.UseWaitCursor = true;
            // 
            // labDGCOM_5F36_Len
            // 
            this.labDGCOM_5F36_Len.AutoSize = true;
            this.labDGCOM_5F36_Len.Location = new System.Drawing.Point(6, 123);
            this.labDGCOM_5F36_Len.Name = "labDGCOM_5F36_Len";
            this.labDGCOM_5F36_Len.Size = new System.Drawing.Size(56, 14);
            this.labDGCOM_5F36_Len.TabIndex = 6;
            this.labDGCOM_5F36_Len.Text = "Length:";
            this.labDGCOM_5F36_Len.UseWaitCursor = true;
            // 
            // labDGCOM_5F36
            // 
            this.labDGCOM_5F36.AutoSize = true;
            this.labDGCOM_5F36.Location = new System.Drawing.Point(6, 100);
            this.labDGCOM_5F36.Name = "labDGCOM_5F36";
            this.labDGCOM_5F36.Size = new System.Drawing.Size(35, 14);
            this.labDGCOM_5F36.TabIndex = 5;
            this.labDGCOM_5F36.Text = "Tag:";
            this.labDGCOM_5F36.UseWaitCursor = true;
            // 
            // labDGCOM_5F01_Data
            // 
            this.labDGCOM_5F01_Data.AutoSize = true;
            this.labDGCOM_5F01_Data.Location = new System.Drawing.Point(6, 74);
            this.labDGCOM_5F01_Data.Name = "labDGCOM_5F01_Data";
            this.labDGCOM_5F01_Data.Size = new System.Drawing.Size(42, 14);
            this.labDGCOM_5F01_Data.TabIndex = 4;
            this.labDGCOM_5F01_Data.Text = "Data:";
            this.labDGCOM_5F01_Data.UseWaitCursor = true;
            // 
            // labDGCOM_5F01_Len
            // 
            this.labDGCOM_5F01_Len.AutoSize = true;
            this.labDGCOM_5F01_Len.Location = new System.Drawing.Point(6, 51);
            this.labDGCOM_5F01_Len.Name = "labDGCOM_5F01_Len";
            this.labDGCOM_5F01_Len.Size = new System.Drawing.Size(56, 14);
            this.labDGCOM_5F01_Len.TabIndex = 3;
            this.labDGCOM_5F01_Len.Text = "Length:";
            this.labDGCOM_5F01_Len.UseWaitCursor = true;
            // 
            // labDGCOM_5F01
            // 
            this.labDGCOM_5F01.AutoSize = true;
            this.labDGCOM_5F01.Location = new System.Drawing.Point(6, 27);
            this.labDGCOM_5F01.Name = "labDGCOM_5F01";
            this.labDGCOM_5F01.Size = new System.Drawing.Size(35, 14);
            this.labDGCOM_5F01.TabIndex = 2;
            this.labDGCOM_5F01.Text = "Tag:";
            this.labDGCOM_5F01.UseWaitCursor = true;
            // 
            // labDGCOM_Len
            // 
            this.labDGCOM_Len.AutoSize = true;
            this.labDGCOM_Len.Location = new System.Drawing.Point(120, 3);
            this.labDGCOM_Len.Name = "labDGCOM_Len";
            this.labDGCOM_Len.Size = new System.Drawing.Size(56, 14);
            this.labDGCOM_Len.TabIndex = 1;
            this.labDGCOM_Len.Text = "Length:";
            this.labDGCOM_Len.UseWaitCursor = true;
            // 
            // labDGCOM_TagFile
            // 
            this.labDGCOM_TagFile.AutoSize = true;
            this.labDGCOM_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDGCOM_TagFile.Name = "labDGCOM_TagFile";
            this.labDGCOM_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDGCOM_TagFile.TabIndex = 0;
            this.labDGCOM_TagFile.Text = "Tag:";
            this.labDGCOM_TagFile.UseWaitCursor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtMRZ);
            this.tabPage2.Controls.Add(this.labDG1_5F1F_Data);
            this.tabPage2.Controls.Add(this.labDG1_5F1F_Len);
            this.tabPage2.Controls.Add(this.labDG1_5F1F);
            this.tabPage2.Controls.Add(this.labDG1_Len);
            this.tabPage2.Controls.Add(this.labDG1_TagFile);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(167, 109);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "DG.1";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtMRZ
            // 
            this.txtMRZ.Location = new System.Drawing.Point(9, 100);
            this.txtMRZ.Multiline = true;
            this.txtMRZ.Name = "txtMRZ";
            this.txtMRZ.Size = new System.Drawing.Size(382, 257);
            this.txtMRZ.TabIndex = 8;
            this.txtMRZ.UseWaitCursor = true;
            // 
            // labDG1_5F1F_Data
            // 
            this.labDG1_5F1F_Data.AutoSize = true;
            this.labDG1_5F1F_Data.Location = new System.Drawing.Point(6, 78);
            this.labDG1_5F1F_Data.Name = "labDG1_5F1F_Data";
            this.labDG1_5F1F_Data.Size = new System.Drawing.Size(42, 14);
            this.labDG1_5F1F_Data.TabIndex = 7;
            this.labDG1_5F1F_Data.Text = "Data:";
            this.labDG1_5F1F_Data.UseWaitCursor = true;
            // 
            // labDG1_5F1F_Len
            // 
            this.labDG1_5F1F_Len.AutoSize = true;
            this.labDG1_5F1F_Len.Location = new System.Drawing.Point(6, 55);
            this.labDG1_5F1F_Len.Name = "labDG1_5F1F_Len";
            this.labDG1_5F1F_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG1_5F1F_Len.TabIndex = 6;
            this.labDG1_5F1F_Len.Text = "Length:";
            this.labDG1_5F1F_Len.UseWaitCursor = true;
            // 
            // labDG1_5F1F
            // 
            this.labDG1_5F1F.AutoSize = true;
            this.labDG1_5F1F.Location = new System.Drawing.Point(6, 31);
            this.labDG1_5F1F.Name = "labDG1_5F1F";
            this.labDG1_5F1F.Size = new System.Drawing.Size(35, 14);
            this.labDG1_5F1F.TabIndex = 5;
            this.labDG1_5F1F.Text = "Tag:";
            this.labDG1_5F1F.UseWaitCursor = true;
            // 
            // labDG1_Len
            // 
            this.labDG1_Len.AutoSize = true;
            this.labDG1_Len.Location = new System.Drawing.Point(120, 3);
            this.labDG1_Len.Name = "labDG1_Len";
            this.labDG1_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG1_Len.TabIndex = 3;
            this.labDG1_Len.Text = "Length:";
            this.labDG1_Len.UseWaitCursor = true;
            // 
            // labDG1_TagFile
            // 
            this.labDG1_TagFile.AutoSize = true;
            this.labDG1_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDG1_TagFile.Name = "labDG1_TagFile";
            this.labDG1_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG1_TagFile.TabIndex = 2;
            this.labDG1_TagFile.Text = "Tag:";
            this.labDG1_TagFile.UseWaitCursor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label17);
            this.tabPage5.Controls.Add(this.trvDG2_FP);
            this.tabPage5.Controls.Add(this.label25);
            this.tabPage5.Controls.Add(this.trvDG12_ImgHdr);
            this.tabPage5.Controls.Add(this.label24);
            this.tabPage5.Controls.Add(this.trvDG2_BHT);
            this.tabPage5.Controls.Add(this.label23);
            this.tabPage5.Controls.Add(this.labDG2_Imgs);
            this.tabPage5.Controls.Add(this.labDG2_Len);
            this.tabPage5.Controls.Add(this.labDG2_TagFile);
            this.tabPage5.Controls.Add(this.pictureBox1);
            this.tabPage5.Location = new System.Drawing.Point(4, 23);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(167, 109);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "DG.2";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(212, 149);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(42, 14);
            this.label17.TabIndex = 22;
            this.label17.Text = "Image";
            this.label17.UseWaitCursor = true;
            // 
            // trvDG2_FP
            // 
            this.trvDG2_FP.Location = new System.Drawing.Point(213, 44);
            this.trvDG2_FP.Name = "trvDG2_FP";
            this.trvDG2_FP.Size = new System.Drawing.Size(190, 96);
            this.trvDG2_FP.TabIndex = 21;
            this.trvDG2_FP.UseWaitCursor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(209, 27);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(140, 14);
            this.label25.TabIndex = 20;
            this.label25.Text = "Feature Points(Hex)";
            this.label25.UseWaitCursor = true;
            // 
            // trvDG12_ImgHdr
            // 
            this.trvDG12_ImgHdr.Location = new System.Drawing.Point(9, 166);
            this.trvDG12_ImgHdr.Name = "trvDG12_ImgHdr";
            this.trvDG12_ImgHdr.Size = new System.Drawing.Size(197, 191);
            this.trvDG12_ImgHdr.TabIndex = 19;
            this.trvDG12_ImgHdr.UseWaitCursor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 149);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(126, 14);
            this.label24.TabIndex = 18;
            this.label24.Text = "Image Header(Hex)";
            this.label24.UseWaitCursor = true;
            // 
            // trvDG2_BHT
            // 
            this.trvDG2_BHT.Location = new System.Drawing.Point(9, 44);
            this.trvDG2_BHT.Name = "trvDG2_BHT";
            this.trvDG2_BHT.Size = new System.Drawing.Size(197, 95);
            this.trvDG2_BHT.TabIndex = 17;
            this.trvDG2_BHT.UseWaitCursor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 27);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(182, 14);
            this.label23.TabIndex = 16;
            this.label23.Text = "Biometric Header Template";
            this.label23.UseWaitCursor = true;
            // 
            // labDG2_Imgs
            // 
            this.labDG2_Imgs.AutoSize = true;
            this.labDG2_Imgs.Location = new System.Drawing.Point(235, 3);
            this.labDG2_Imgs.Name = "labDG2_Imgs";
            this.labDG2_Imgs.Size = new System.Drawing.Size(91, 14);
            this.labDG2_Imgs.TabIndex = 15;
            this.labDG2_Imgs.Text = "Image Count:";
            this.labDG2_Imgs.UseWaitCursor = true;
            // 
            // labDG2_Len
            // 
            this.labDG2_Len.AutoSize = true;
            this.labDG2_Len.Location = new System.Drawing.Point(120, 3);
            this.labDG2_Len.Name = "labDG2_Len";
            this.labDG2_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG2_Len.TabIndex = 14;
            this.labDG2_Len.Text = "Length:";
            this.labDG2_Len.UseWaitCursor = true;
            // 
            // labDG2_TagFile
            // 
            this.labDG2_TagFile.AutoSize = true;
            this.labDG2_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDG2_TagFile.Name = "labDG2_TagFile";
            this.labDG2_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG2_TagFile.TabIndex = 13;
            this.labDG2_TagFile.Text = "Tag:";
            this.labDG2_TagFile.UseWaitCursor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(212, 166);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(173, 191);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.UseWaitCursor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.trvDG11);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.labDG11_Names);
            this.tabPage3.Controls.Add(this.labDG11_A0);
            this.tabPage3.Controls.Add(this.labDG11_TagsCount);
            this.tabPage3.Controls.Add(this.labDG11_Len);
            this.tabPage3.Controls.Add(this.labDG11_TagFile);
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(167, 109);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "DG.11";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // trvDG11
            // 
            this.trvDG11.Location = new System.Drawing.Point(9, 68);
            this.trvDG11.Name = "trvDG11";
            this.trvDG11.Size = new System.Drawing.Size(394, 299);
            this.trvDG11.TabIndex = 10;
            this.trvDG11.UseWaitCursor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "Information";
            this.label2.UseWaitCursor = true;
            // 
            // labDG11_Names
            // 
            this.labDG11_Names.AutoSize = true;
            this.labDG11_Names.Location = new System.Drawing.Point(220, 51);
            this.labDG11_Names.Name = "labDG11_Names";
            this.labDG11_Names.Size = new System.Drawing.Size(161, 14);
            this.labDG11_Names.TabIndex = 8;
            this.labDG11_Names.Text = "Number of other names:";
            this.labDG11_Names.UseWaitCursor = true;
            // 
            // labDG11_A0
            // 
            this.labDG11_A0.AutoSize = true;
            this.labDG11_A0.Location = new System.Drawing.Point(6, 26);
            this.labDG11_A0.Name = "labDG11_A0";
            this.labDG11_A0.Size = new System.Drawing.Size(357, 14);
            this.labDG11_A0.TabIndex = 7;
            this.labDG11_A0.Text = "Content-specific constructed data object of names:";
            this.labDG11_A0.UseWaitCursor = true;
            // 
            // labDG11_TagsCount
            // 
            this.labDG11_TagsCount.AutoSize = true;
            this.labDG11_TagsCount.Location = new System.Drawing.Point(220, 3);
            this.labDG11_TagsCount.Name = "labDG11_TagsCount";
            this.labDG11_TagsCount.Size = new System.Drawing.Size(112, 14);
            this.labDG11_TagsCount.TabIndex = 6;
            this.labDG11_TagsCount.Text = "Tag List Count:";
            this.labDG11_TagsCount.UseWaitCursor = true;
            // 
            // labDG11_Len
            // 
            this.labDG11_Len.AutoSize = true;
            this.labDG11_Len.Location = new System.Drawing.Point(120, 3);
            this.labDG11_Len.Name = "labDG11_Len";
            this.labDG11_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG11_Len.TabIndex = 5;
            this.labDG11_Len.Text = "Length:";
            this.labDG11_Len.UseWaitCursor = true;
            // 
            // labDG11_TagFile
            // 
            this.labDG11_TagFile.AutoSize = true;
            this.labDG11_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDG11_TagFile.Name = "labDG11_TagFile";
            this.labDG11_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG11_TagFile.TabIndex = 4;
            this.labDG11_TagFile.Text = "Tag:";
            this.labDG11_TagFile.UseWaitCursor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.trvDG12);
            this.tabPage4.Controls.Add(this.label19);
            this.tabPage4.Controls.Add(this.labDG12_Names);
            this.tabPage4.Controls.Add(this.labDG12_A0);
            this.tabPage4.Controls.Add(this.labDG12_TagsCount);
            this.tabPage4.Controls.Add(this.labDG12_Len);
            this.tabPage4.Controls.Add(this.labDG12_TagFile);
            this.tabPage4.Location = new System.Drawing.Point(4, 23);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(167, 109);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "DG.12";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // trvDG12
            // 
            this.trvDG12.Location = new System.Drawing.Point(9, 68);
            this.trvDG12.Name = "trvDG12";
            this.trvDG12.Size = new System.Drawing.Size(394, 299);
            this.trvDG12.TabIndex = 17;
            this.trvDG12.UseWaitCursor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 51);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(84, 14);
            this.label19.TabIndex = 16;
            this.label19.Text = "Information";
            this.label19.UseWaitCursor = true;
            // 
            // labDG12_Names
            // 
            this.labDG12_Names.AutoSize = true;
            this.labDG12_Names.Location = new System.Drawing.Point(220, 51);
            this.labDG12_Names.Name = "labDG12_Names";
            this.labDG12_Names.Size = new System.Drawing.Size(161, 14);
            this.labDG12_Names.TabIndex = 15;
            this.labDG12_Names.Text = "Number of other names:";
            this.labDG12_Names.UseWaitCursor = true;
            // 
            // labDG12_A0
            // 
            this.labDG12_A0.AutoSize = true;
            this.labDG12_A0.Location = new System.Drawing.Point(6, 26);
            this.labDG12_A0.Name = "labDG12_A0";
            this.labDG12_A0.Size = new System.Drawing.Size(357, 14);
            this.labDG12_A0.TabIndex = 14;
            this.labDG12_A0.Text = "Content-specific constructed data object of names:";
            this.labDG12_A0.UseWaitCursor = true;
            // 
            // labDG12_TagsCount
            // 
            this.labDG12_TagsCount.AutoSize = true;
            this.labDG12_TagsCount.Location = new System.Drawing.Point(220, 3);
            this.labDG12_TagsCount.Name = "labDG12_TagsCount";
            this.labDG12_TagsCount.Size = new System.Drawing.Size(112, 14);
            this.labDG12_TagsCount.TabIndex = 13;
            this.labDG12_TagsCount.Text = "Tag List Count:";
            this.labDG12_TagsCount.UseWaitCursor = true;
            // 
            // labDG12_Len
            // 
            this.labDG12_Len.AutoSize = true;
            this.labDG12_Len.Location = new System.Drawing.Point(120, 3);
            this.labDG12_Len.Name = "labDG12_Len";
            this.labDG12_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG12_Len.TabIndex = 12;
            this.labDG12_Len.Text = "Length:";
            this.labDG12_Len.UseWaitCursor = true;
            // 
            // labDG12_TagFile
            // 
            this.labDG12_TagFile.AutoSize = true;
            this.labDG12_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDG12_TagFile.Name = "labDG12_TagFile";
            this.labDG12_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG12_TagFile.TabIndex = 11;
            this.labDG12_TagFile.Text = "Tag:";
            this.labDG12_TagFile.UseWaitCursor = true;
            // 
            // frmEPassport_GetInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.LightGreen;
            this.ClientSize = new System.Drawing.Size(469, 214);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.txtDG_13);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.txtDG_12);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtDG_11);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDG_2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDG_1);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtDG_COM);
            this.Controls.Add(this.chkReadImage);
            this.Controls.Add(this.rbISO7816);
            this.Controls.Add(this.rbISO14443B);
            this.Controls.Add(this.rbISO14443A);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtExpiryDay);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtExpiryMonth);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtExpiryYear);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtBirthDay);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtBirthMonth);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtBirthYear);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtPassportNo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmEPassport_GetInfo";
            this.Text = "frmISO14443A_GetUID";
            this.Shown += new System.EventHandler(this.frmEPassport_GetInfo_Shown);
            this.ParentChanged += new System.EventHandler(this.frmEPassport_GetInfo_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSendCommmand;
        private System.Windows.Forms.ToolStripLabel labCommand;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnInformation;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtExpiryDay;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtExpiryMonth;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtExpiryYear;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtBirthDay;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtBirthMonth;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtBirthYear;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPassportNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbISO14443A;
        private System.Windows.Forms.RadioButton rbISO14443B;
        private System.Windows.Forms.RadioButton rbISO7816;
        private System.Windows.Forms.CheckBox chkReadImage;
        private System.Windows.Forms.TextBox txtDG_13;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDG_12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtDG_11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDG_2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDG_1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtDG_COM;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label labDGCOM_5C_Data;
        private System.Windows.Forms.Label labDGCOM_5C_Len;
        private System.Windows.Forms.Label labDGCOM_5C;
        private System.Windows.Forms.Label labDGCOM_5F36_Data;
        private System.Windows.Forms.Label labDGCOM_5F36_Len;
        private System.Windows.Forms.Label labDGCOM_5F36;
        private System.Windows.Forms.Label labDGCOM_5F01_Data;
        private System.Windows.Forms.Label labDGCOM_5F01_Len;
        private System.Windows.Forms.Label labDGCOM_5F01;
        private System.Windows.Forms.Label labDGCOM_Len;
        private System.Windows.Forms.Label labDGCOM_TagFile;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txtMRZ;
        private System.Windows.Forms.Label labDG1_5F1F_Data;
        private System.Windows.Forms.Label labDG1_5F1F_Len;
        private System.Windows.Forms.Label labDG1_5F1F;
        private System.Windows.Forms.Label labDG1_Len;
        private System.Windows.Forms.Label labDG1_TagFile;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TreeView trvDG2_FP;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TreeView trvDG12_ImgHdr;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TreeView trvDG2_BHT;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label labDG2_Imgs;
        private System.Windows.Forms.Label labDG2_Len;
        private System.Windows.Forms.Label labDG2_TagFile;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TreeView trvDG11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labDG11_Names;
        private System.Windows.Forms.Label labDG11_A0;
        private System.Windows.Forms.Label labDG11_TagsCount;
        private System.Windows.Forms.Label labDG11_Len;
        private System.Windows.Forms.Label labDG11_TagFile;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TreeView trvDG12;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labDG12_Names;
        private System.Windows.Forms.Label labDG12_A0;
        private System.Windows.Forms.Label labDG12_TagsCount;
        private System.Windows.Forms.Label labDG12_Len;
        private System.Windows.Forms.Label labDG12_TagFile;
    }
}
