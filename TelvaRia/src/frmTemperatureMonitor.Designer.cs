namespace TelvaRia
{
    partial class frmTemperatureMonitor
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
            this.pnChart = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.GaugeTemperature = new AquaControls.AquaGauge();
            this.aquaGauge2 = new AquaControls.AquaGauge();
            this.aquaGauge3 = new AquaControls.AquaGauge();
            this.aquaGauge4 = new AquaControls.AquaGauge();
            this.SuspendLayout();
            // 
            // pnChart
            // 
            this.pnChart.Location = new System.Drawing.Point(5, 12);
            this.pnChart.Name = "pnChart";
            this.pnChart.Size = new System.Drawing.Size(500, 360);
            this.pnChart.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(512, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 360);
            this.panel1.TabIndex = 1;
            // 
            // GaugeTemperature
            // 
            this.GaugeTemperature.BackColor = System.Drawing.Color.Transparent;
            this.GaugeTemperature.DialColor = System.Drawing.Color.Lavender;
            this.GaugeTemperature.DialText = "";
            this.GaugeTemperature.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GaugeTemperature.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.GaugeTemperature.Glossiness = 100F;
            this.GaugeTemperature.Location = new System.Drawing.Point(4, 412);
            this.GaugeTemperature.MaxValue = 100F;
            this.GaugeTemperature.MinValue = 0F;
            this.GaugeTemperature.Name = "GaugeTemperature";
            this.GaugeTemperature.RecommendedValue = 0F;
            this.GaugeTemperature.Size = new System.Drawing.Size(250, 250);
            this.GaugeTemperature.TabIndex = 2;
            this.GaugeTemperature.ThresholdPercent = 0F;
            this.GaugeTemperature.Value = 0F;
            // 
            // aquaGauge2
            // 
            this.aquaGauge2.BackColor = System.Drawing.Color.Transparent;
            this.aquaGauge2.DialColor = System.Drawing.Color.Lavender;
            this.aquaGauge2.DialText = "";
            this.aquaGauge2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aquaGauge2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.aquaGauge2.Glossiness = 100F;
            this.aquaGauge2.Location = new System.Drawing.Point(260, 412);
            this.aquaGauge2.MaxValue = 100F;
            this.aquaGauge2.MinValue = 0F;
            this.aquaGauge2.Name = "aquaGauge2";
            this.aquaGauge2.RecommendedValue = 0F;
            this.aquaGauge2.Size = new System.Drawing.Size(250, 250);
            this.aquaGauge2.TabIndex = 3;
            this.aquaGauge2.ThresholdPercent = 0F;
            this.aquaGauge2.Value = 0F;
            // 
            // aquaGauge3
            // 
            this.aquaGauge3.BackColor = System.Drawing.Color.Transparent;
            this.aquaGauge3.DialColor = System.Drawing.Color.Lavender;
            this.aquaGauge3.DialText = "";
            this.aquaGauge3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aquaGauge3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.aquaGauge3.Glossiness = 100F;
            this.aquaGauge3.Location = new System.Drawing.Point(515, 412);
            this.aquaGauge3.MaxValue = 100F;
            this.aquaGauge3.MinValue = 0F;
            this.aquaGauge3.Name = "aquaGauge3";
            this.aquaGauge3.RecommendedValue = 0F;
            this.aquaGauge3.Size = new System.Drawing.Size(250, 250);
            this.aquaGauge3.TabIndex = 4;
            this.aquaGauge3.ThresholdPercent = 0F;
            this.aquaGauge3.Value = 0F;
            // 
            // aquaGauge4
            // 
            this.aquaGauge4.BackColor = System.Drawing.Color.Transparent;
            this.aquaGauge4.DialColor = System.Drawing.Color.Lavender;
            this.aquaGauge4.DialText = "";
            this.aquaGauge4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aquaGauge4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.aquaGauge4.Glossiness = 100F;
            this.aquaGauge4.Location = new System.Drawing.Point(762, 412);
            this.aquaGauge4.MaxValue = 100F;
            this.aquaGauge4.MinValue = 0F;
            this.aquaGauge4.Name = "aquaGauge4";
            this.aquaGauge4.RecommendedValue = 0F;
            this.aquaGauge4.Size = new System.Drawing.Size(250, 250);
            this.aquaGauge4.TabIndex = 5;
            this.aquaGauge4.ThresholdPercent = 0F;
            this.aquaGauge4.Value = 0F;
            // 
            // frmTemperatureMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1018, 740);
            this.Controls.Add(this.aquaGauge4);
            this.Controls.Add(this.aquaGauge3);
            this.Controls.Add(this.aquaGauge2);
            this.Controls.Add(this.GaugeTemperature);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnChart);
            this.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTemperatureMonitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Temperature Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTemperatureMonitor_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnChart;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel1;
        private AquaControls.AquaGauge GaugeTemperature;
        private AquaControls.AquaGauge aquaGauge2;
        private AquaControls.AquaGauge aquaGauge3;
        private AquaControls.AquaGauge aquaGauge4;
    }
}
