namespace MicroSpirometerApp
{
	partial class MainForm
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
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.topPanel = new System.Windows.Forms.Panel();
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.swSettingsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.swSettingsPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.helpToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.helpAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.lineControl1 = new FenvoRo.WindowsForms.General.LineControl();
			this.appNameLabel = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.mainFramePanel = new System.Windows.Forms.Panel();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.lineControl2 = new FenvoRo.WindowsForms.General.LineControl();
			this.closeButton = new System.Windows.Forms.Button();
			this.usbDeviceDetector = new ZalraLia.UsbDeviceDetector();
			this.startupPanel = new System.Windows.Forms.Panel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.topPanel.SuspendLayout();
			this.mainToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.mainFramePanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.startupPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.mainToolStrip);
			this.topPanel.Controls.Add(this.lineControl1);
			this.topPanel.Controls.Add(this.appNameLabel);
			this.topPanel.Controls.Add(this.pictureBox2);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(792, 70);
			this.topPanel.TabIndex = 2;
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.mainToolStrip.BackColor = System.Drawing.Color.White;
			this.mainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.optionsToolStripButton,
									this.toolStripSeparator2,
									this.swSettingsToolStripDropDownButton,
									this.toolStripSeparator1,
									this.helpToolStripDropDownButton,
									this.toolStripSeparator3});
			this.mainToolStrip.Location = new System.Drawing.Point(474, 24);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.mainToolStrip.Size = new System.Drawing.Size(290, 25);
			this.mainToolStrip.TabIndex = 2;
			this.mainToolStrip.TabStop = true;
			this.mainToolStrip.Text = "toolStrip2";
			this.mainToolStrip.Visible = false;
			// 
			// swSettingsToolStripDropDownButton
			// 
			this.swSettingsToolStripDropDownButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.swSettingsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.swSettingsPrintToolStripMenuItem});
			this.swSettingsToolStripDropDownButton.Image = global::MicroSpirometerApp.Properties.Resources.SettingsIcon;
			this.swSettingsToolStripDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.swSettingsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.swSettingsToolStripDropDownButton.Name = "swSettingsToolStripDropDownButton";
			this.swSettingsToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.swSettingsToolStripDropDownButton.Size = new System.Drawing.Size(88, 22);
			this.swSettingsToolStripDropDownButton.Text = "&Settings";
			// 
			// swSettingsPrintToolStripMenuItem
			// 
			this.swSettingsPrintToolStripMenuItem.Name = "swSettingsPrintToolStripMenuItem";
			this.swSettingsPrintToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.swSettingsPrintToolStripMenuItem.Text = "&Printing";
			this.swSettingsPrintToolStripMenuItem.Click += new System.EventHandler(this.swSettingsPrintToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// helpToolStripDropDownButton
			// 
			this.helpToolStripDropDownButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.helpToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.helpAboutToolStripMenuItem});
			this.helpToolStripDropDownButton.Image = global::MicroSpirometerApp.Properties.Resources.HelpIcon;
			this.helpToolStripDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.helpToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.helpToolStripDropDownButton.Name = "helpToolStripDropDownButton";
			this.helpToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.helpToolStripDropDownButton.Size = new System.Drawing.Size(71, 22);
			this.helpToolStripDropDownButton.Text = "&Help";
			// 
			// helpAboutToolStripMenuItem
			// 
			this.helpAboutToolStripMenuItem.Name = "helpAboutToolStripMenuItem";
			this.helpAboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
			this.helpAboutToolStripMenuItem.Text = "&About";
			this.helpAboutToolStripMenuItem.Click += new System.EventHandler(this.helpAboutToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// optionsToolStripButton
			// 
			this.optionsToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.optionsToolStripButton.Image = global::MicroSpirometerApp.Properties.Resources.OptionsIcon;
			this.optionsToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.optionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.optionsToolStripButton.Name = "optionsToolStripButton";
			this.optionsToolStripButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.optionsToolStripButton.Size = new System.Drawing.Size(79, 22);
			this.optionsToolStripButton.Text = "&Options";
			this.optionsToolStripButton.Visible = false;
			// 
			// lineControl1
			// 
			this.lineControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lineControl1.ForeColor = System.Drawing.Color.DarkGray;
			this.lineControl1.Location = new System.Drawing.Point(0, 69);
			this.lineControl1.Name = "lineControl1";
			this.lineControl1.Size = new System.Drawing.Size(800, 1);
			this.lineControl1.TabIndex = 5;
			this.lineControl1.TabStop = false;
			// 
			// appNameLabel
			// 
			this.appNameLabel.AutoSize = true;
			this.appNameLabel.Font = new System.Drawing.Font("Tahoma", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.appNameLabel.ForeColor = System.Drawing.Color.DimGray;
			this.appNameLabel.Location = new System.Drawing.Point(208, 24);
			this.appNameLabel.Name = "appNameLabel";
			this.appNameLabel.Size = new System.Drawing.Size(175, 23);
			this.appNameLabel.TabIndex = 4;
			this.appNameLabel.Text = "Micro I PC Software";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::MicroSpirometerApp.Properties.Resources.Logo;
			this.pictureBox2.Location = new System.Drawing.Point(42, 12);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(160, 47);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 3;
			this.pictureBox2.TabStop = false;
			// 
			// mainFramePanel
			// 
			this.mainFramePanel.Controls.Add(this.bottomPanel);
			this.mainFramePanel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mainFramePanel.Location = new System.Drawing.Point(12, 108);
			this.mainFramePanel.Name = "mainFramePanel";
			this.mainFramePanel.Size = new System.Drawing.Size(458, 427);
			this.mainFramePanel.TabIndex = 0;
			// 
			// bottomPanel
			// 
			this.bottomPanel.BackColor = System.Drawing.SystemColors.Control;
			this.bottomPanel.Controls.Add(this.lineControl2);
			this.bottomPanel.Controls.Add(this.closeButton);
			this.bottomPanel.Controls.Add(this.usbDeviceDetector);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 371);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(458, 56);
			this.bottomPanel.TabIndex = 1;
			// 
			// lineControl2
			// 
			this.lineControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lineControl2.ForeColor = System.Drawing.Color.DarkGray;
			this.lineControl2.Location = new System.Drawing.Point(0, 0);
			this.lineControl2.Name = "lineControl2";
			this.lineControl2.Size = new System.Drawing.Size(500, 1);
			this.lineControl2.TabIndex = 17;
			this.lineControl2.TabStop = false;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.Location = new System.Drawing.Point(368, 17);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 20;
			this.closeButton.Text = "&Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// usbDeviceDetector
			// 
			this.usbDeviceDetector.Location = new System.Drawing.Point(29, 17);
			this.usbDeviceDetector.Name = "usbDeviceDetector";
			this.usbDeviceDetector.Size = new System.Drawing.Size(68, 33);
			this.usbDeviceDetector.TabIndex = 15;
			this.usbDeviceDetector.TabStop = false;
			// 
			// startupPanel
			// 
			this.startupPanel.BackColor = System.Drawing.Color.White;
			this.startupPanel.Controls.Add(this.statusLabel);
			this.startupPanel.Controls.Add(this.pictureBox1);
			this.startupPanel.Location = new System.Drawing.Point(498, 121);
			this.startupPanel.Name = "startupPanel";
			this.startupPanel.Size = new System.Drawing.Size(266, 324);
			this.startupPanel.TabIndex = 0;
			// 
			// statusLabel
			// 
			this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.statusLabel.Location = new System.Drawing.Point(0, 189);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(266, 23);
			this.statusLabel.TabIndex = 1;
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBox1.Image = global::MicroSpirometerApp.Properties.Resources.loader;
			this.pictureBox1.Location = new System.Drawing.Point(58, 153);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(160, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "Micro I";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.startupPanel);
			this.Controls.Add(this.mainFramePanel);
			this.Controls.Add(this.topPanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Micro I PC Software";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.topPanel.ResumeLayout(false);
			this.topPanel.PerformLayout();
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.mainFramePanel.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.startupPanel.ResumeLayout(false);
			this.startupPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
