namespace TelvaRia
{
    partial class frmEPassport_Photo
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.trvFacialInfo = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.trvFacailHeader = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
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
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtRaw = new System.Windows.Forms.RichTextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(781, 448);
            this.tabControl1.TabIndex = 64;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.trvFacialInfo);
            this.tabPage5.Controls.Add(this.label2);
            this.tabPage5.Controls.Add(this.trvFacailHeader);
            this.tabPage5.Controls.Add(this.label1);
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
            this.tabPage5.Size = new System.Drawing.Size(773, 421);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Info";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Click += new System.EventHandler(this.tabPage5_Click);
            // 
            // trvFacialInfo
            // 
            this.trvFacialInfo.Location = new System.Drawing.Point(452, 145);
            this.trvFacialInfo.Name = "trvFacialInfo";
            this.trvFacialInfo.Size = new System.Drawing.Size(313, 150);
            this.trvFacialInfo.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(450, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(168, 14);
            this.label2.TabIndex = 25;
            this.label2.Text = "Facial Information(Hex)";
            // 
            // trvFacailHeader
            // 
            this.trvFacailHeader.Location = new System.Drawing.Point(452, 30);
            this.trvFacailHeader.Name = "trvFacailHeader";
            this.trvFacailHeader.Size = new System.Drawing.Size(313, 95);
            this.trvFacailHeader.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(449, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 14);
            this.label1.TabIndex = 23;
            this.label1.Text = "Facial Record Header(Hex)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(9, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(42, 14);
            this.label17.TabIndex = 22;
            this.label17.Text = "Image";
            // 
            // trvDG2_FP
            // 
            this.trvDG2_FP.Location = new System.Drawing.Point(453, 315);
            this.trvDG2_FP.Name = "trvDG2_FP";
            this.trvDG2_FP.Size = new System.Drawing.Size(312, 96);
            this.trvDG2_FP.TabIndex = 21;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(452, 298);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(147, 14);
            this.label25.TabIndex = 20;
            this.label25.Text = "Landmark Points(Hex)";
            // 
            // trvDG12_ImgHdr
            // 
            this.trvDG12_ImgHdr.Location = new System.Drawing.Point(188, 145);
            this.trvDG12_ImgHdr.Name = "trvDG12_ImgHdr";
            this.trvDG12_ImgHdr.Size = new System.Drawing.Size(259, 266);
            this.trvDG12_ImgHdr.TabIndex = 19;
            this.trvDG12_ImgHdr.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvDG12_ImgHdr_AfterSelect);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(185, 128);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(154, 14);
            this.label24.TabIndex = 18;
            this.label24.Text = "Image Infomation(Hex)";
            this.label24.Click += new System.EventHandler(this.label24_Click);
            // 
            // trvDG2_BHT
            // 
            this.trvDG2_BHT.Location = new System.Drawing.Point(188, 30);
            this.trvDG2_BHT.Name = "trvDG2_BHT";
            this.trvDG2_BHT.Size = new System.Drawing.Size(259, 95);
            this.trvDG2_BHT.TabIndex = 17;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(185, 13);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(182, 14);
            this.label23.TabIndex = 16;
            this.label23.Text = "Biometric Header Template";
            // 
            // labDG2_Imgs
            // 
            this.labDG2_Imgs.AutoSize = true;
            this.labDG2_Imgs.Location = new System.Drawing.Point(9, 260);
            this.labDG2_Imgs.Name = "labDG2_Imgs";
            this.labDG2_Imgs.Size = new System.Drawing.Size(91, 14);
            this.labDG2_Imgs.TabIndex = 15;
            this.labDG2_Imgs.Text = "Image Count:";
            // 
            // labDG2_Len
            // 
            this.labDG2_Len.AutoSize = true;
            this.labDG2_Len.Location = new System.Drawing.Point(9, 241);
            this.labDG2_Len.Name = "labDG2_Len";
            this.labDG2_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG2_Len.TabIndex = 14;
            this.labDG2_Len.Text = "Length:";
            // 
            // labDG2_TagFile
            // 
            this.labDG2_TagFile.AutoSize = true;
            this.labDG2_TagFile.Location = new System.Drawing.Point(9, 224);
            this.labDG2_TagFile.Name = "labDG2_TagFile";
            this.labDG2_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG2_TagFile.TabIndex = 13;
            this.labDG2_TagFile.Text = "Tag:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(9, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(173, 191);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtRaw);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(773, 421);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "Raw Data";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtRaw
            // 
            this.txtRaw.Location = new System.Drawing.Point(3, 3);
            this.txtRaw.Name = "txtRaw";
            this.txtRaw.Size = new System.Drawing.Size(767, 415);
            this.txtRaw.TabIndex = 0;
            this.txtRaw.Text = "";
            // 
            // frmEPassport_Photo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(798, 466);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEPassport_Photo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Photo Infomation";
            this.Load += new System.EventHandler(this.frmEPassport_Photo_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage5;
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
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.RichTextBox txtRaw;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TreeView trvFacailHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView trvFacialInfo;
        private System.Windows.Forms.Label label2;
    }
}
