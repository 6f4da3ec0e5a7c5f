namespace TelvaRia
{
    partial class frmFirmwareUpgrade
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
            this.aquaGauge1 = new AquaControls.AquaGauge();
            this.SuspendLayout();
            // 
            // aquaGauge1
            // 
            this.aquaGauge1.BackColor = System.Drawing.Color.Transparent;
            this.aquaGauge1.DialColor = System.Drawing.Color.Lavender;
            this.aquaGauge1.DialText = "";
            this.aquaGauge1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aquaGauge1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.aquaGauge1.Glossiness = 100F;
            this.aquaGauge1.Location = new System.Drawing.Point(0, 0);
            this.aquaGauge1.MaxValue = 100F;
            this.aquaGauge1.MinValue = 0F;
            this.aquaGauge1.Name = "aquaGauge1";
            this.aquaGauge1.RecommendedValue = 0F;
            this.aquaGauge1.Size = new System.Drawing.Size(250, 250);
            this.aquaGauge1.TabIndex = 0;
            this.aquaGauge1.ThresholdPercent = 0F;
            this.aquaGauge1.Value = 0F;
            // 
            // frmFirmwareUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(253, 251);
            this.Controls.Add(this.aquaGauge1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmFirmwareUpgrade";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmFirmwareUpgrade";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Shown += new System.EventHandler(this.frmFirmwareUpgrade_Shown);
            this.ResumeLayout(false);
        }

        private AquaControls.AquaGauge aquaGauge1;
    }
}
