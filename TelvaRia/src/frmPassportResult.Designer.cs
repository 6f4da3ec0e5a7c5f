namespace TelvaRia
{
    partial class frmPassportResult
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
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
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(414, 401);
            this.tabControl1.TabIndex = 63;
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
            this.tabPage1.Size = new System.Drawing.Size(406, 374);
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
            // 
            // labDGCOM_5C_Len
            // 
            this.labDGCOM_5C_Len.AutoSize = true;
            this.labDGCOM_5C_Len.Location = new System.Drawing.Point(6, 201);
            this.labDGCOM_5C_Len.Name = "labDGCOM_5C_Len";
            this.labDGCOM_5C_Len.Size = new System.Drawing.Size(56, 14);
            this.labDGCOM_5C_Len.TabIndex = 9;
            this.labDGCOM_5C_Len.Text = "Length:";
            // 
            // labDGCOM_5C
            // 
            this.labDGCOM_5C.AutoSize = true;
            this.labDGCOM_5C.Location = new System.Drawing.Point(6, 178);
            this.labDGCOM_5C.Name = "labDGCOM_5C";
            this.labDGCOM_5C.Size = new System.Drawing.Size(35, 14);
            this.labDGCOM_5C.TabIndex = 8;
            this.labDGCOM_5C.Text = "Tag:";
            // 
            // labDGCOM_5F36_Data
            // 
            this.labDGCOM_5F36_Data.AutoSize = true;
            this.labDGCOM_5F36_Data.Location = new System.Drawing.Point(6, 144);
            this.labDGCOM_5F36_Data.Name = "labDGCOM_5F36_Data";
            this.labDGCOM_5F36_Data.Size = new System.Drawing.Size(42, 14);
            this.labDGCOM_5F36_Data.TabIndex = 7;
            this.labDGCOM_5F36_Data.Text = "Data:";
            // 
            // labDGCOM_5F36_Len
            // 
            this.labDGCOM_5F36_Len.AutoSize = true;
            this.labDGCOM_5F36_Len.Location = new System.Drawing.Point(6, 123);
            this.labDGCOM_5F36_Len.Name = "labDGCOM_5F36_Len";
            this.labDGCOM_5F36_Len.Size = new System.Drawing.Size(56, 14);
            this.labDGCOM_5F36_Len.TabIndex = 6;
            this.labDGCOM_5F36_Len.Text = "Length:";
            // 
            // labDGCOM_5F36
            // 
            this.labDGCOM_5F36.AutoSize = true;
            this.labDGCOM_5F36.Location = new System.Drawing.Point(6, 100);
            this.labDGCOM_5F36.Name = "labDGCOM_5F36";
            this.labDGCOM_5F36.Size = new System.Drawing.Size(35, 14);
            this.labDGCOM_5F36.TabIndex = 5;
            this.labDGCOM_5F36.Text = "Tag:";
            // 
            // labDGCOM_5F01_Data
            // 
            this.labDGCOM_5F01_Data.AutoSize = true;
            this.labDGCOM_5F01_Data.Location = new System.Drawing.Point(6, 74);
            this.labDGCOM_5F01_Data.Name = "labDGCOM_5F01_Data";
            this.labDGCOM_5F01_Data.Size = new System.Drawing.Size(42, 14);
            this.labDGCOM_5F01_Data.TabIndex = 4;
            this.labDGCOM_5F01_Data.Text = "Data:";
            // 
            // labDGCOM_5F01_Len
            // 
            this.labDGCOM_5F01_Len.AutoSize = true;
            this.labDGCOM_5F01_Len.Location = new System.Drawing.Point(6, 51);
            this.labDGCOM_5F01_Len.Name = "labDGCOM_5F01_Len";
            this.labDGCOM_5F01_Len.Size = new System.Drawing.Size(56, 14);
            this.labDGCOM_5F01_Len.TabIndex = 3;
            this.labDGCOM_5F01_Len.Text = "Length:";
            // 
            // labDGCOM_5F01
            // 
            this.labDGCOM_5F01.AutoSize = true;
            this.labDGCOM_5F01.Location = new System.Drawing.Point(6, 27);
            this.labDGCOM_5F01.Name = "labDGCOM_5F01";
            this.labDGCOM_5F01.Size = new System.Drawing.Size(35, 14);
            this.labDGCOM_5F01.TabIndex = 2;
            this.labDGCOM_5F01.Text = "Tag:";
            // 
            // labDGCOM_Len
            // 
            this.labDGCOM_Len.AutoSize = true;
            this.labDGCOM_Len.Location = new System.Drawing.Point(120, 3);
            this.labDGCOM_Len.Name = "labDGCOM_Len";
            this.labDGCOM_Len.Size = new System.Drawing.Size(56, 14);
            this.labDGCOM_Len.TabIndex = 1;
            this.labDGCOM_Len.Text = "Length:";
            // 
            // labDGCOM_TagFile
            // 
            this.labDGCOM_TagFile.AutoSize = true;
            this.labDGCOM_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDGCOM_TagFile.Name = "labDGCOM_TagFile";
            this.labDGCOM_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDGCOM_TagFile.TabIndex = 0;
            this.labDGCOM_TagFile.Text = "Tag:";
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
            this.tabPage2.Size = new System.Drawing.Size(406, 374);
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
            // 
            // labDG1_5F1F_Data
            // 
            this.labDG1_5F1F_Data.AutoSize = true;
            this.labDG1_5F1F_Data.Location = new System.Drawing.Point(6, 78);
            this.labDG1_5F1F_Data.Name = "labDG1_5F1F_Data";
            this.labDG1_5F1F_Data.Size = new System.Drawing.Size(42, 14);
            this.labDG1_5F1F_Data.TabIndex = 7;
            this.labDG1_5F1F_Data.Text = "Data:";
            // 
            // labDG1_5F1F_Len
            // 
            this.labDG1_5F1F_Len.AutoSize = true;
            this.labDG1_5F1F_Len.Location = new System.Drawing.Point(6, 55);
            this.labDG1_5F1F_Len.Name = "labDG1_5F1F_Len";
            this.labDG1_5F1F_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG1_5F1F_Len.TabIndex = 6;
            this.labDG1_5F1F_Len.Text = "Length:";
            // 
            // labDG1_5F1F
            // 
            this.labDG1_5F1F.AutoSize = true;
            this.labDG1_5F1F.Location = new System.Drawing.Point(6, 31);
            this.labDG1_5F1F.Name = "labDG1_5F1F";
            this.labDG1_5F1F.Size = new System.Drawing.Size(35, 14);
            this.labDG1_5F1F.TabIndex = 5;
            this.labDG1_5F1F.Text = "Tag:";
            // 
            // labDG1_Len
            // 
            this.labDG1_Len.AutoSize = true;
            this.labDG1_Len.Location = new System.Drawing.Point(120, 3);
            this.labDG1_Len.Name = "labDG1_Len";
            this.labDG1_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG1_Len.TabIndex = 3;
            this.labDG1_Len.Text = "Length:";
            // 
            // labDG1_TagFile
            // 
            this.labDG1_TagFile.AutoSize = true;
            this.labDG1_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDG1_TagFile.Name = "labDG1_TagFile";
            this.labDG1_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG1_TagFile.TabIndex = 2;
            this.labDG1_TagFile.Text = "Tag:";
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
            this.tabPage5.Size = new System.Drawing.Size(406, 374);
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
            // 
            // trvDG2_FP
            // 
            this.trvDG2_FP.Location = new System.Drawing.Point(213, 44);
            this.trvDG2_FP.Name = "trvDG2_FP";
            this.trvDG2_FP.Size = new System.Drawing.Size(190, 96);
            this.trvDG2_FP.TabIndex = 21;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(209, 27);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(140, 14);
            this.label25.TabIndex = 20;
            this.label25.Text = "Feature Points(Hex)";
            // 
            // trvDG12_ImgHdr
            // 
            this.trvDG12_ImgHdr.Location = new System.Drawing.Point(9, 166);
            this.trvDG12_ImgHdr.Name = "trvDG12_ImgHdr";
            this.trvDG12_ImgHdr.Size = new System.Drawing.Size(197, 191);
            this.trvDG12_ImgHdr.TabIndex = 19;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 149);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(126, 14);
            this.label24.TabIndex = 18;
            this.label24.Text = "Image Header(Hex)";
            // 
            // trvDG2_BHT
            // 
            this.trvDG2_BHT.Location = new System.Drawing.Point(9, 44);
            this.trvDG2_BHT.Name = "trvDG2_BHT";
            this.trvDG2_BHT.Size = new System.Drawing.Size(197, 95);
            this.trvDG2_BHT.TabIndex = 17;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 27);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(182, 14);
            this.label23.TabIndex = 16;
            this.label23.Text = "Biometric Header Template";
            // 
            // labDG2_Imgs
            // 
            this.labDG2_Imgs.AutoSize = true;
            this.labDG2_Imgs.Location = new System.Drawing.Point(235, 3);
            this.labDG2_Imgs.Name = "labDG2_Imgs";
            this.labDG2_Imgs.Size = new System.Drawing.Size(91, 14);
            this.labDG2_Imgs.TabIndex = 15;
            this.labDG2_Imgs.Text = "Image Count:";
            // 
            // labDG2_Len
            // 
            this.labDG2_Len.AutoSize = true;
            this.labDG2_Len.Location = new System.Drawing.Point(120, 3);
            this.labDG2_Len.Name = "labDG2_Len";
            this.labDG2_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG2_Len.TabIndex = 14;
            this.labDG2_Len.Text = "Length:";
            // 
            // labDG2_TagFile
            // 
            this.labDG2_TagFile.AutoSize = true;
            this.labDG2_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDG2_TagFile.Name = "labDG2_TagFile";
            this.labDG2_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG2_TagFile.TabIndex = 13;
            this.labDG2_TagFile.Text = "Tag:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(212, 166);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(173, 191);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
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
            this.tabPage3.Size = new System.Drawing.Size(406, 374);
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
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "Information";
            // 
            // labDG11_Names
            // 
            this.labDG11_Names.AutoSize = true;
            this.labDG11_Names.Location = new System.Drawing.Point(220, 51);
            this.labDG11_Names.Name = "labDG11_Names";
            this.labDG11_Names.Size = new System.Drawing.Size(161, 14);
            this.labDG11_Names.TabIndex = 8;
            this.labDG11_Names.Text = "Number of other names:";
            // 
            // labDG11_A0
            // 
            this.labDG11_A0.AutoSize = true;
            this.labDG11_A0.Location = new System.Drawing.Point(6, 26);
            this.labDG11_A0.Name = "labDG11_A0";
            this.labDG11_A0.Size = new System.Drawing.Size(357, 14);
            this.labDG11_A0.TabIndex = 7;
            this.labDG11_A0.Text = "Content-specific constructed data object of names:";
            // 
            // labDG11_TagsCount
            // 
            this.labDG11_TagsCount.AutoSize = true;
            this.labDG11_TagsCount.Location = new System.Drawing.Point(220, 3);
            this.labDG11_TagsCount.Name = "labDG11_TagsCount";
            this.labDG11_TagsCount.Size = new System.Drawing.Size(112, 14);
            this.labDG11_TagsCount.TabIndex = 6;
            this.labDG11_TagsCount.Text = "Tag List Count:";
            // 
            // labDG11_Len
            // 
            this.labDG11_Len.AutoSize = true;
            this.labDG11_Len.Location = new System.Drawing.Point(120, 3);
            this.labDG11_Len.Name = "labDG11_Len";
            this.labDG11_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG11_Len.TabIndex = 5;
            this.labDG11_Len.Text = "Length:";
            // 
            // labDG11_TagFile
            // 
            this.labDG11_TagFile.AutoSize = true;
            this.labDG11_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDG11_TagFile.Name = "labDG11_TagFile";
            this.labDG11_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG11_TagFile.TabIndex = 4;
            this.labDG11_TagFile.Text = "Tag:";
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
            this.tabPage4.Size = new System.Drawing.Size(406, 374);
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
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 51);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(84, 14);
            this.label19.TabIndex = 16;
            this.label19.Text = "Information";
            // 
            // labDG12_Names
            // 
            this.labDG12_Names.AutoSize = true;
            this.labDG12_Names.Location = new System.Drawing.Point(220, 51);
            this.labDG12_Names.Name = "labDG12_Names";
            this.labDG12_Names.Size = new System.Drawing.Size(161, 14);
            this.labDG12_Names.TabIndex = 15;
            this.labDG12_Names.Text = "Number of other names:";
            // 
            // labDG12_A0
            // 
            this.labDG12_A0.AutoSize = true;
            this.labDG12_A0.Location = new System.Drawing.Point(6, 26);
            this.labDG12_A0.Name = "labDG12_A0";
            this.labDG12_A0.Size = new System.Drawing.Size(357, 14);
            this.labDG12_A0.TabIndex = 14;
            this.labDG12_A0.Text = "Content-specific constructed data object of names:";
            // 
            // labDG12_TagsCount
            // 
            this.labDG12_TagsCount.AutoSize = true;
            this.labDG12_TagsCount.Location = new System.Drawing.Point(220, 3);
            this.labDG12_TagsCount.Name = "labDG12_TagsCount";
            this.labDG12_TagsCount.Size = new System.Drawing.Size(112, 14);
            this.labDG12_TagsCount.TabIndex = 13;
            this.labDG12_TagsCount.Text = "Tag List Count:";
            // 
            // labDG12_Len
            // 
            this.labDG12_Len.AutoSize = true;
            this.labDG12_Len.Location = new System.Drawing.Point(120, 3);
            this.labDG12_Len.Name = "labDG12_Len";
            this.labDG12_Len.Size = new System.Drawing.Size(56, 14);
            this.labDG12_Len.TabIndex = 12;
            this.labDG12_Len.Text = "Length:";
            // 
            // labDG12_TagFile
            // 
            this.labDG12_TagFile.AutoSize = true;
            this.labDG12_TagFile.Location = new System.Drawing.Point(6, 3);
            this.labDG12_TagFile.Name = "labDG12_TagFile";
            this.labDG12_TagFile.Size = new System.Drawing.Size(35, 14);
            this.labDG12_TagFile.TabIndex = 11;
            this.labDG12_TagFile.Text = "Tag:";
            // 
            // frmPassportResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 425);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPassportResult";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Passport Information";
            this.Load += new System.EventHandler(this.frmPassportResult_Load);
            this.Shown += new System.EventHandler(this.frmPassportResult_Shown);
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

        }

        #endregion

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
