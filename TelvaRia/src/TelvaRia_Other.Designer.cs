using ObvaRa;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace TelvaRia
{
	public partial class frmGeneral_LED : global::System.Windows.Forms.Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::TelvaRia.frmGeneral_LED));
			this.toolStrip1 = new global::System.Windows.Forms.ToolStrip();
			this.labCommand = new global::System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
			this.btnSendCommmand = new global::System.Windows.Forms.ToolStripButton();
			this.btnInformation = new global::System.Windows.Forms.ToolStripButton();
			this.btnAdd = new global::System.Windows.Forms.ToolStripButton();
			this.cboLEDs = new global::System.Windows.Forms.ComboBox();
			this.rbTurnOn = new global::System.Windows.Forms.RadioButton();
			this.rbTurnOff = new global::System.Windows.Forms.RadioButton();
			this.chkKeepState = new global::System.Windows.Forms.CheckBox();
			this.toolStrip1.SuspendLayout();
			base.SuspendLayout();
			this.toolStrip1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.BackColor = global::System.Drawing.Color.LightSteelBlue;
			this.toolStrip1.Dock = global::System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new global::System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
			{
				this.labCommand,
				this.toolStripSeparator1,
				this.btnSendCommmand,
				this.btnInformation,
				this.btnAdd
			});
			this.toolStrip1.Location = new global::System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new global::System.Drawing.Size(545, 39);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			this.labCommand.Font = new global::System.Drawing.Font("Consolas", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.labCommand.Name = "labCommand";
			this.labCommand.Size = new global::System.Drawing.Size(98, 36);
			this.labCommand.Text = "General → LED";
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new global::System.Drawing.Size(6, 39);
			this.btnSendCommmand.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSendCommmand.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("btnSendCommmand.Image");
			this.btnSendCommmand.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.btnSendCommmand.Name = "btnSendCommmand";
			this.btnSendCommmand.Size = new global::System.Drawing.Size(36, 36);
			this.btnSendCommmand.Text = "Send Command";
			this.btnSendCommmand.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSendCommmand.Click += new global::System.EventHandler(this.btnSendCommmand_Click);
			this.btnInformation.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnInformation.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("btnInformation.Image");
			this.btnInformation.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.btnInformation.Name = "btnInformation";
			this.btnInformation.Size = new global::System.Drawing.Size(36, 36);
			this.btnInformation.Text = "Information";
			this.btnInformation.Click += new global::System.EventHandler(this.btnInformation_Click);
			this.btnAdd.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAdd.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("btnAdd.Image");
			this.btnAdd.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new global::System.Drawing.Size(36, 36);
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new global::System.EventHandler(this.btnAdd_Click);
			this.cboLEDs.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLEDs.FormattingEnabled = true;
			this.cboLEDs.Items.AddRange(new object[]
			{
				"LED1",
				"LED2"
			});
			this.cboLEDs.Location = new global::System.Drawing.Point(12, 51);
			this.cboLEDs.Name = "cboLEDs";
			this.cboLEDs.Size = new global::System.Drawing.Size(121, 22);
			this.cboLEDs.TabIndex = 1;
			this.rbTurnOn.AutoSize = true;
			this.rbTurnOn.Location = new global::System.Drawing.Point(12, 79);
			this.rbTurnOn.Name = "rbTurnOn";
			this.rbTurnOn.Size = new global::System.Drawing.Size(74, 18);
			this.rbTurnOn.TabIndex = 2;
			this.rbTurnOn.Text = "Turn On";
			this.rbTurnOn.UseVisualStyleBackColor = true;
			this.rbTurnOff.AutoSize = true;
			this.rbTurnOff.Checked = true;
			this.rbTurnOff.Location = new global::System.Drawing.Point(12, 103);
			this.rbTurnOff.Name = "rbTurnOff";
			this.rbTurnOff.Size = new global::System.Drawing.Size(81, 18);
			this.rbTurnOff.TabIndex = 3;
			this.rbTurnOff.TabStop = true;
			this.rbTurnOff.Text = "Turn Off";
			this.rbTurnOff.UseVisualStyleBackColor = true;
			this.chkKeepState.AutoSize = true;
			this.chkKeepState.Location = new global::System.Drawing.Point(12, 127);
			this.chkKeepState.Name = "chkKeepState";
			this.chkKeepState.Size = new global::System.Drawing.Size(208, 18);
			this.chkKeepState.TabIndex = 4;
			this.chkKeepState.Text = "Keep the state for default";
			this.chkKeepState.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.AutoSize = true;
			this.BackColor = global::System.Drawing.Color.LightGreen;
			base.ClientSize = new global::System.Drawing.Size(544, 310);
			base.Controls.Add(this.chkKeepState);
			base.Controls.Add(this.rbTurnOff);
			base.Controls.Add(this.rbTurnOn);
			base.Controls.Add(this.cboLEDs);
			base.Controls.Add(this.toolStrip1);
			this.Font = new global::System.Drawing.Font("Consolas", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			base.Name = "frmGeneral_LED";
			this.Text = "frmISO14443A_GetUID";
			base.Load += new global::System.EventHandler(this.frmGeneral_LED_Load);
			base.Shown += new global::System.EventHandler(this.frmGeneral_LED_Shown);
			base.ParentChanged += new global::System.EventHandler(this.frmGeneral_LED_ParentChanged);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
namespace TelvaRia
{
	public partial class frmGeneral_InitializeBeep : global::System.Windows.Forms.Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::TelvaRia.frmGeneral_InitializeBeep));
			this.toolStrip1 = new global::System.Windows.Forms.ToolStrip();
			this.labCommand = new global::System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
			this.btnSendCommmand = new global::System.Windows.Forms.ToolStripButton();
			this.btnInformation = new global::System.Windows.Forms.ToolStripButton();
			this.rbEnable = new global::System.Windows.Forms.RadioButton();
			this.rbDisable = new global::System.Windows.Forms.RadioButton();
			this.toolStrip1.SuspendLayout();
			base.SuspendLayout();
			this.toolStrip1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.BackColor = global::System.Drawing.Color.LightSteelBlue;
			this.toolStrip1.Dock = global::System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new global::System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
			{
				this.labCommand,
				this.toolStripSeparator1,
				this.btnSendCommmand,
				this.btnInformation
			});
			this.toolStrip1.Location = new global::System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new global::System.Drawing.Size(545, 39);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			this.labCommand.Font = new global::System.Drawing.Font("Consolas", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.labCommand.Name = "labCommand";
			this.labCommand.Size = new global::System.Drawing.Size(182, 36);
			this.labCommand.Text = "General → Initialize Beep";
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new global::System.Drawing.Size(6, 39);
			this.btnSendCommmand.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSendCommmand.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("btnSendCommmand.Image");
			this.btnSendCommmand.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.btnSendCommmand.Name = "btnSendCommmand";
			this.btnSendCommmand.Size = new global::System.Drawing.Size(36, 36);
			this.btnSendCommmand.Text = "Send Command";
			this.btnSendCommmand.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSendCommmand.Click += new global::System.EventHandler(this.btnSendCommmand_Click);
			this.btnInformation.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnInformation.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("btnInformation.Image");
			this.btnInformation.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.btnInformation.Name = "btnInformation";
			this.btnInformation.Size = new global::System.Drawing.Size(36, 36);
			this.btnInformation.Text = "Information";
			this.btnInformation.Click += new global::System.EventHandler(this.btnInformation_Click);
			this.rbEnable.AutoSize = true;
			this.rbEnable.Checked = true;
			this.rbEnable.Location = new global::System.Drawing.Point(12, 51);
			this.rbEnable.Name = "rbEnable";
			this.rbEnable.Size = new global::System.Drawing.Size(67, 18);
			this.rbEnable.TabIndex = 1;
			this.rbEnable.TabStop = true;
			this.rbEnable.Text = "Enable";
			this.rbEnable.UseVisualStyleBackColor = true;
			this.rbDisable.AutoSize = true;
			this.rbDisable.Location = new global::System.Drawing.Point(12, 75);
			this.rbDisable.Name = "rbDisable";
			this.rbDisable.Size = new global::System.Drawing.Size(74, 18);
			this.rbDisable.TabIndex = 2;
			this.rbDisable.Text = "Disable";
			this.rbDisable.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.AutoSize = true;
			this.BackColor = global::System.Drawing.Color.LightGreen;
			base.ClientSize = new global::System.Drawing.Size(544, 310);
			base.Controls.Add(this.rbDisable);
			base.Controls.Add(this.rbEnable);
			base.Controls.Add(this.toolStrip1);
			this.Font = new global::System.Drawing.Font("Consolas", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			base.Name = "frmGeneral_InitializeBeep";
			this.Text = "frmISO14443A_GetUID";
			base.Shown += new global::System.EventHandler(this.frmGeneral_InitializeBeep_Shown);
			base.ParentChanged += new global::System.EventHandler(this.frmGeneral_InitializeBeep_ParentChanged);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
namespace TelvaRia
{
	public partial class frmEPassport_GetMRZ : global::System.Windows.Forms.Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::TelvaRia.frmEPassport_GetMRZ));
			this.toolStrip1 = new global::System.Windows.Forms.ToolStrip();
			this.labCommand = new global::System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
			this.btnSendCommmand = new global::System.Windows.Forms.ToolStripButton();
			this.btnInformation = new global::System.Windows.Forms.ToolStripButton();
			this.btnAdd = new global::System.Windows.Forms.ToolStripButton();
			this.label1 = new global::System.Windows.Forms.Label();
			this.toolStrip1.SuspendLayout();
			base.SuspendLayout();
			this.toolStrip1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.BackColor = global::System.Drawing.Color.LightSteelBlue;
			this.toolStrip1.Dock = global::System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new global::System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
			{
				this.labCommand,
				this.toolStripSeparator1,
				this.btnSendCommmand,
				this.btnInformation,
				this.btnAdd
			});
			this.toolStrip1.Location = new global::System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new global::System.Drawing.Size(545, 39);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			this.labCommand.Font = new global::System.Drawing.Font("Consolas", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.labCommand.Name = "labCommand";
			this.labCommand.Size = new global::System.Drawing.Size(140, 36);
			this.labCommand.Text = "ePassport → Get MRZ";
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new global::System.Drawing.Size(6, 39);
			this.btnSendCommmand.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSendCommmand.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("btnSendCommmand.Image");
			this.btnSendCommmand.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.btnSendCommmand.Name = "btnSendCommmand";
			this.btnSendCommmand.Size = new global::System.Drawing.Size(36, 36);
			this.btnSendCommmand.Text = "Send Command";
			this.btnSendCommmand.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSendCommmand.Click += new global::System.EventHandler(this.btnSendCommmand_Click);
			this.btnInformation.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnInformation.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("btnInformation.Image");
			this.btnInformation.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.btnInformation.Name = "btnInformation";
			this.btnInformation.Size = new global::System.Drawing.Size(36, 36);
			this.btnInformation.Text = "Information";
			this.btnInformation.Click += new global::System.EventHandler(this.btnInformation_Click);
			this.btnAdd.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAdd.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("btnAdd.Image");
			this.btnAdd.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new global::System.Drawing.Size(36, 36);
			this.btnAdd.Text = "Add";
			this.btnAdd.Visible = false;
			this.btnAdd.Click += new global::System.EventHandler(this.btnAdd_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new global::System.Drawing.Point(12, 50);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(91, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "No Parameter";
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.AutoSize = true;
			this.BackColor = global::System.Drawing.Color.LightGreen;
			base.ClientSize = new global::System.Drawing.Size(544, 310);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.toolStrip1);
			this.Font = new global::System.Drawing.Font("Consolas", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			base.Name = "frmEPassport_GetMRZ";
			this.Text = "frmISO14443A_GetUID";
			base.Shown += new global::System.EventHandler(this.frmEPassport_GetMRZ_Shown);
			base.ParentChanged += new global::System.EventHandler(this.frmEPassport_GetMRZ_ParentChanged);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
