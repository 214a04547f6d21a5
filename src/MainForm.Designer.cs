using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvriRex
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelMainForm;
		private System.Windows.Forms.ProgressBar progressBarScan;
		private System.Windows.Forms.Button buttonScan;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelATBUSBaspStatus;
		private System.Windows.Forms.Label labelProgress;
		private System.Windows.Forms.Label labelSCLSpeed;
		private System.Windows.Forms.ColumnHeader columnHeaderNumer;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCopyright;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
		private System.Windows.Forms.ColumnHeader columnHeaderDeviceName;
		private System.Windows.Forms.ColumnHeader columnHeader8BitAddress;
		private System.Windows.Forms.ColumnHeader columnHeader7BitAddress;
		private System.Windows.Forms.ListView listViewI2CDevices;
		private System.Windows.Forms.PictureBox pictureBoxBackground;
		private System.Windows.Forms.Label labelSCLSpeedInfo;
		private System.Windows.Forms.TrackBar trackBarI2CSpeed;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.panelMainForm = new System.Windows.Forms.Panel();
			this.labelProgress = new System.Windows.Forms.Label();
			this.labelSCLSpeed = new System.Windows.Forms.Label();
			this.labelSCLSpeedInfo = new System.Windows.Forms.Label();
			this.trackBarI2CSpeed = new System.Windows.Forms.TrackBar();
			this.listViewI2CDevices = new System.Windows.Forms.ListView();
			this.columnHeaderNumer = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7BitAddress = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8BitAddress = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDeviceName = new System.Windows.Forms.ColumnHeader();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelATBUSBaspStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelCopyright = new System.Windows.Forms.ToolStripStatusLabel();
			this.progressBarScan = new System.Windows.Forms.ProgressBar();
			this.buttonScan = new System.Windows.Forms.Button();
			this.pictureBoxBackground = new System.Windows.Forms.PictureBox();
			this.panelMainForm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarI2CSpeed)).BeginInit();
			this.statusStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMainForm
			// 
			this.panelMainForm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelMainForm.Controls.Add(this.labelProgress);
			this.panelMainForm.Controls.Add(this.labelSCLSpeed);
			this.panelMainForm.Controls.Add(this.labelSCLSpeedInfo);
			this.panelMainForm.Controls.Add(this.trackBarI2CSpeed);
			this.panelMainForm.Controls.Add(this.listViewI2CDevices);
			this.panelMainForm.Controls.Add(this.statusStrip);
			this.panelMainForm.Controls.Add(this.progressBarScan);
			this.panelMainForm.Controls.Add(this.buttonScan);
			this.panelMainForm.Controls.Add(this.pictureBoxBackground);
			this.panelMainForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMainForm.Location = new System.Drawing.Point(0, 0);
			this.panelMainForm.Name = "panelMainForm";
			this.panelMainForm.Size = new System.Drawing.Size(640, 345);
			this.panelMainForm.TabIndex = 2;
			// 
			// labelProgress
			// 
			this.labelProgress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(91)))), ((int)(((byte)(94)))));
			this.labelProgress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.labelProgress.Location = new System.Drawing.Point(229, 3);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(47, 16);
			this.labelProgress.TabIndex = 12;
			this.labelProgress.Text = "0x08";
			this.labelProgress.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelProgress.Visible = false;
			// 
			// labelSCLSpeed
			// 
			this.labelSCLSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(91)))), ((int)(((byte)(94)))));
			this.labelSCLSpeed.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.labelSCLSpeed.Location = new System.Drawing.Point(507, 36);
			this.labelSCLSpeed.Name = "labelSCLSpeed";
			this.labelSCLSpeed.Size = new System.Drawing.Size(32, 23);
			this.labelSCLSpeed.TabIndex = 10;
			this.labelSCLSpeed.Text = "400";
			this.labelSCLSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSCLSpeedInfo
			// 
			this.labelSCLSpeedInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(91)))), ((int)(((byte)(94)))));
			this.labelSCLSpeedInfo.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.labelSCLSpeedInfo.Location = new System.Drawing.Point(389, 34);
			this.labelSCLSpeedInfo.Name = "labelSCLSpeedInfo";
			this.labelSCLSpeedInfo.Size = new System.Drawing.Size(232, 26);
			this.labelSCLSpeedInfo.TabIndex = 9;
			this.labelSCLSpeedInfo.Text = "SCL Clock :                kHz";
			this.labelSCLSpeedInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBarI2CSpeed
			// 
			this.trackBarI2CSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(91)))), ((int)(((byte)(94)))));
			this.trackBarI2CSpeed.Location = new System.Drawing.Point(389, 12);
			this.trackBarI2CSpeed.Maximum = 800;
			this.trackBarI2CSpeed.Minimum = 5;
			this.trackBarI2CSpeed.Name = "trackBarI2CSpeed";
			this.trackBarI2CSpeed.Size = new System.Drawing.Size(232, 45);
			this.trackBarI2CSpeed.TabIndex = 1;
			this.trackBarI2CSpeed.Value = 400;
			this.trackBarI2CSpeed.ValueChanged += new System.EventHandler(this.TrackBarI2CSpeedValueChanged);
			// 
			// listViewI2CDevices
			// 
			this.listViewI2CDevices.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewI2CDevices.BackgroundImage")));
			this.listViewI2CDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewI2CDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeaderNumer,
									this.columnHeader7BitAddress,
									this.columnHeader8BitAddress,
									this.columnHeaderDeviceName});
			this.listViewI2CDevices.FullRowSelect = true;
			this.listViewI2CDevices.GridLines = true;
			this.listViewI2CDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewI2CDevices.Location = new System.Drawing.Point(14, 76);
			this.listViewI2CDevices.MultiSelect = false;
			this.listViewI2CDevices.Name = "listViewI2CDevices";
			this.listViewI2CDevices.Size = new System.Drawing.Size(607, 213);
			this.listViewI2CDevices.TabIndex = 7;
			this.listViewI2CDevices.UseCompatibleStateImageBehavior = false;
			this.listViewI2CDevices.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderNumer
			// 
			this.columnHeaderNumer.Text = "Nbr";
			this.columnHeaderNumer.Width = 30;
			// 
			// columnHeader7BitAddress
			// 
			this.columnHeader7BitAddress.Text = "7-bit address";
			this.columnHeader7BitAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader7BitAddress.Width = 95;
			// 
			// columnHeader8BitAddress
			// 
			this.columnHeader8BitAddress.Text = "8-bit address";
			this.columnHeader8BitAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader8BitAddress.Width = 95;
			// 
			// columnHeaderDeviceName
			// 
			this.columnHeaderDeviceName.Text = "Possible devices";
			this.columnHeaderDeviceName.Width = 374;
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripStatusLabelATBUSBaspStatus,
									this.toolStripStatusLabelVersion,
									this.toolStripStatusLabelCopyright});
			this.statusStrip.Location = new System.Drawing.Point(0, 304);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(636, 37);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 5;
			// 
			// toolStripStatusLabelATBUSBaspStatus
			// 
			this.toolStripStatusLabelATBUSBaspStatus.AutoSize = false;
			this.toolStripStatusLabelATBUSBaspStatus.BackColor = System.Drawing.Color.Red;
			this.toolStripStatusLabelATBUSBaspStatus.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.toolStripStatusLabelATBUSBaspStatus.Name = "toolStripStatusLabelATBUSBaspStatus";
			this.toolStripStatusLabelATBUSBaspStatus.Size = new System.Drawing.Size(250, 32);
			this.toolStripStatusLabelATBUSBaspStatus.Text = "ATB-USBasp Disconnected";
			// 
			// toolStripStatusLabelVersion
			// 
			this.toolStripStatusLabelVersion.AutoSize = false;
			this.toolStripStatusLabelVersion.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
			this.toolStripStatusLabelVersion.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
			this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(215, 32);
			this.toolStripStatusLabelVersion.Text = "BELNOZA-I2Cscan  v. 1.00";
			// 
			// toolStripStatusLabelCopyright
			// 
			this.toolStripStatusLabelCopyright.AutoSize = false;
			this.toolStripStatusLabelCopyright.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.toolStripStatusLabelCopyright.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStatusLabelCopyright.Image")));
			this.toolStripStatusLabelCopyright.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripStatusLabelCopyright.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripStatusLabelCopyright.Name = "toolStripStatusLabelCopyright";
			this.toolStripStatusLabelCopyright.Size = new System.Drawing.Size(155, 32);
			this.toolStripStatusLabelCopyright.Text = "© BELNOZA 2018  ";
			this.toolStripStatusLabelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolStripStatusLabelCopyright.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			// 
			// progressBarScan
			// 
			this.progressBarScan.BackColor = Color.DimGray;
			this.progressBarScan.Location = new System.Drawing.Point(132, 22);
			this.progressBarScan.MarqueeAnimationSpeed = 1;
			this.progressBarScan.Maximum = 119;
			this.progressBarScan.Minimum = 8;
			this.progressBarScan.Name = "progressBarScan";
			this.progressBarScan.Size = new System.Drawing.Size(245, 25);
			this.progressBarScan.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBarScan.TabIndex = 3;
			this.progressBarScan.Value = 8;
			this.progressBarScan.Visible = false;
			// 
			// buttonScan
			// 
			this.buttonScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(91)))), ((int)(((byte)(94)))));
			this.buttonScan.Enabled = false;
			this.buttonScan.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.buttonScan.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
			this.buttonScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.buttonScan.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.buttonScan.Image = ((System.Drawing.Image)(resources.GetObject("buttonScan.Image")));
			this.buttonScan.Location = new System.Drawing.Point(14, 8);
			this.buttonScan.Name = "buttonScan";
			this.buttonScan.Size = new System.Drawing.Size(101, 60);
			this.buttonScan.TabIndex = 0;
			this.buttonScan.Text = "Scan";
			this.buttonScan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonScan.UseVisualStyleBackColor = false;
			this.buttonScan.Click += new System.EventHandler(this.ButtonScanClick);
			// 
			// pictureBoxBackground
			// 
			this.pictureBoxBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxBackground.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBackground.Image")));
			this.pictureBoxBackground.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxBackground.Name = "pictureBoxBackground";
			this.pictureBoxBackground.Size = new System.Drawing.Size(636, 341);
			this.pictureBoxBackground.TabIndex = 6;
			this.pictureBoxBackground.TabStop = false;
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(640, 345);
			this.Controls.Add(this.panelMainForm);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BELNOZA-I2Cscan";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
			this.panelMainForm.ResumeLayout(false);
			this.panelMainForm.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarI2CSpeed)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
