namespace TelvaRia
{
    partial class frmDesfire_DeleteApplication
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesfire_DeleteApplication));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.labCommand = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSendCommmand = new System.Windows.Forms.ToolStripButton();
            this.btnInformation = new System.Windows.Forms.ToolStripButton();
            this.txtAID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.btnInformation});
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
            this.labCommand.Size = new System.Drawing.Size(364, 36);
            this.labCommand.Text = "ISO14443A → Mifare Desfire EV1 → Delete Application";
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
            // txtAID
            // 
            this.txtAID.Location = new System.Drawing.Point(46, 48);
            this.txtAID.MaxLength = 6;
            this.txtAID.Name = "txtAID";
            this.txtAID.Size = new System.Drawing.Size(59, 22);
            this.txtAID.TabIndex = 17;
            this.txtAID.Text = "000000";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 14);
            this.label2.TabIndex = 16;
            this.label2.Text = "AID";
            // 
            // frmDesfire_DeleteApplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.LightGreen;
            this.ClientSize = new System.Drawing.Size(544, 310);
            this.Controls.Add(this.txtAID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDesfire_DeleteApplication";
            this.Text = "frmISO14443A_GetUID";
            this.Load += new System.EventHandler(this.frmDesfire_DeleteApplication_Load);
            this.Shown += new System.EventHandler(this.frmDesfire_DeleteApplication_Shown);
            this.ParentChanged += new System.EventHandler(this.frmDesfire_DeleteApplication_ParentChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSendCommmand;
        private System.Windows.Forms.ToolStripLabel labCommand;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnInformation;
        private System.Windows.Forms.TextBox txtAID;
        private System.Windows.Forms.Label label2;

    }
}
