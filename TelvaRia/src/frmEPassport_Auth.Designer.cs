namespace TelvaRia
{
    partial class frmEPassport_Auth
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEPassport_Auth));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.labCommand = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSendCommmand = new System.Windows.Forms.ToolStripButton();
            this.btnInformation = new System.Windows.Forms.ToolStripButton();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.cboSample = new System.Windows.Forms.ToolStripComboBox();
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
            this.rbISO14443B = new System.Windows.Forms.RadioButton();
            this.rbISO14443A = new System.Windows.Forms.RadioButton();
            this.toolStrip1.SuspendLayout();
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
            this.btnInformation,
            this.btnAdd,
            this.cboSample});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(545, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // labCommand
            // 
            this.labCommand.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCommand.Name = "labCommand";
            this.labCommand.Size = new System.Drawing.Size(175, 36);
            this.labCommand.Text = "ePassport → Authenticate";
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
            this.btnInformation.Visible = false;
            this.btnInformation.Click += new System.EventHandler(this.btnInformation_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(36, 36);
            this.btnAdd.Text = "Add";
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cboSample
            // 
            this.cboSample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSample.Items.AddRange(new object[] {
            "Alice",
            "Bob",
            "Carol",
            "Dave"});
            this.cboSample.Name = "cboSample";
            this.cboSample.Size = new System.Drawing.Size(121, 39);
            this.cboSample.SelectedIndexChanged += new System.EventHandler(this.cboSample_SelectedIndexChanged);
            this.cboSample.Click += new System.EventHandler(this.cboSample_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(327, 138);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 14);
            this.label10.TabIndex = 61;
            this.label10.Text = "Day";
            // 
            // txtExpiryDay
            // 
            this.txtExpiryDay.Location = new System.Drawing.Point(294, 135);
            this.txtExpiryDay.MaxLength = 2;
            this.txtExpiryDay.Name = "txtExpiryDay";
            this.txtExpiryDay.Size = new System.Drawing.Size(27, 22);
            this.txtExpiryDay.TabIndex = 60;
            this.txtExpiryDay.Text = "5";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(246, 138);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 14);
            this.label11.TabIndex = 59;
            this.label11.Text = "Month";
            // 
            // txtExpiryMonth
            // 
            this.txtExpiryMonth.Location = new System.Drawing.Point(213, 135);
            this.txtExpiryMonth.MaxLength = 2;
            this.txtExpiryMonth.Name = "txtExpiryMonth";
            this.txtExpiryMonth.Size = new System.Drawing.Size(27, 22);
            this.txtExpiryMonth.TabIndex = 58;
            this.txtExpiryMonth.Text = "5";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(172, 138);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 14);
            this.label12.TabIndex = 57;
            this.label12.Text = "Year";
            // 
            // txtExpiryYear
            // 
            this.txtExpiryYear.Location = new System.Drawing.Point(123, 135);
            this.txtExpiryYear.MaxLength = 4;
            this.txtExpiryYear.Name = "txtExpiryYear";
            this.txtExpiryYear.Size = new System.Drawing.Size(43, 22);
            this.txtExpiryYear.TabIndex = 56;
            this.txtExpiryYear.Text = "2030";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 138);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(105, 14);
            this.label13.TabIndex = 55;
            this.label13.Text = "Date of expiry";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(327, 110);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 14);
            this.label9.TabIndex = 54;
            this.label9.Text = "Day";
            // 
            // txtBirthDay
            // 
            this.txtBirthDay.Location = new System.Drawing.Point(294, 107);
            this.txtBirthDay.MaxLength = 2;
            this.txtBirthDay.Name = "txtBirthDay";
            this.txtBirthDay.Size = new System.Drawing.Size(27, 22);
            this.txtBirthDay.TabIndex = 53;
            this.txtBirthDay.Text = "15";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(246, 110);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 14);
            this.label8.TabIndex = 52;
            this.label8.Text = "Month";
            // 
            // txtBirthMonth
            // 
            this.txtBirthMonth.Location = new System.Drawing.Point(213, 107);
            this.txtBirthMonth.MaxLength = 2;
            this.txtBirthMonth.Name = "txtBirthMonth";
            this.txtBirthMonth.Size = new System.Drawing.Size(27, 22);
            this.txtBirthMonth.TabIndex = 51;
            this.txtBirthMonth.Text = "1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(172, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 14);
            this.label7.TabIndex = 50;
            this.label7.Text = "Year";
            // 
            // txtBirthYear
            // 
            this.txtBirthYear.Location = new System.Drawing.Point(123, 107);
            this.txtBirthYear.MaxLength = 4;
            this.txtBirthYear.Name = "txtBirthYear";
            this.txtBirthYear.Size = new System.Drawing.Size(43, 22);
            this.txtBirthYear.TabIndex = 49;
            this.txtBirthYear.Text = "1980";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 14);
            this.label6.TabIndex = 48;
            this.label6.Text = "Date of birth";
            // 
            // txtPassportNo
            // 
            this.txtPassportNo.Location = new System.Drawing.Point(123, 79);
            this.txtPassportNo.MaxLength = 9;
            this.txtPassportNo.Name = "txtPassportNo";
            this.txtPassportNo.Size = new System.Drawing.Size(100, 22);
            this.txtPassportNo.TabIndex = 47;
            this.txtPassportNo.Text = "123456789";
            this.txtPassportNo.TextChanged += new System.EventHandler(this.txtPassportNo_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 14);
            this.label5.TabIndex = 46;
            this.label5.Text = "Passport No.";
            // 
            // rbISO14443B
            // 
            this.rbISO14443B.AutoSize = true;
            this.rbISO14443B.Location = new System.Drawing.Point(123, 48);
            this.rbISO14443B.Name = "rbISO14443B";
            this.rbISO14443B.Size = new System.Drawing.Size(88, 18);
            this.rbISO14443B.TabIndex = 63;
            this.rbISO14443B.Text = "ISO14443B";
            this.rbISO14443B.UseVisualStyleBackColor = true;
            // 
            // rbISO14443A
            // 
            this.rbISO14443A.AutoSize = true;
            this.rbISO14443A.Checked = true;
            this.rbISO14443A.Location = new System.Drawing.Point(15, 48);
            this.rbISO14443A.Name = "rbISO14443A";
            this.rbISO14443A.Size = new System.Drawing.Size(88, 18);
            this.rbISO14443A.TabIndex = 62;
            this.rbISO14443A.TabStop = true;
            this.rbISO14443A.Text = "ISO14443A";
            this.rbISO14443A.UseVisualStyleBackColor = true;
            // 
            // frmEPassport_Auth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.LightGreen;
            this.ClientSize = new System.Drawing.Size(544, 310);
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
            this.Name = "frmEPassport_Auth";
            this.Text = "frmISO14443A_GetUID";
            this.Shown += new System.EventHandler(this.frmEPassport_Auth_Shown);
            this.ParentChanged += new System.EventHandler(this.frmEPassport_Auth_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 117
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSendCommmand;
        private System.Windows.Forms.ToolStripLabel labCommand;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        private System.Windows.Forms.ToolStripButton btnInformation;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox txtExpiryDay;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox txtExpiryMonth;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox txtExpiryYear;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox txtBirthDay;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox txtBirthMonth;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox txtBirthYear;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtPassportNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbISO14443B;
        private System.Windows.Forms.RadioButton rbISO14443A;
        private System.Windows.Forms.ToolStripComboBox cboSample;

        #endregion
    }
}
