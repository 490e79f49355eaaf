namespace MicroSpirometerApp.Controls
{
    partial class ActionsPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox_SettingsIcon = new System.Windows.Forms.PictureBox();
            this.changeDeviceSettingsLabel = new System.Windows.Forms.Label();
            this.changeDeviceSettingsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.actionsLabel = new System.Windows.Forms.Label();
            this.changeDeviceDatePanel = new System.Windows.Forms.Panel();
            this.pictureBox_Clock = new System.Windows.Forms.PictureBox();
            this.changeDeviceDateTimeLabel = new System.Windows.Forms.Label();
            this.changeDeviceDateLinkLabel = new System.Windows.Forms.LinkLabel();
            this.changeDeviceSettingsPanel = new System.Windows.Forms.Panel();
            this.patientPanel = new System.Windows.Forms.Panel();
            this.patLastNameLabel = new System.Windows.Forms.Label();
            this.patLastNameTextBox = new System.Windows.Forms.TextBox();
            this.patFirstNameLabel = new System.Windows.Forms.Label();
            this.patFirstNameTextBox = new System.Windows.Forms.TextBox();
            this.uploadToScreenPanel = new System.Windows.Forms.Panel();
            this.uploadToScreen = new System.Windows.Forms.LinkLabel();
            this.patIDLabel = new System.Windows.Forms.Label();
            this.patIDTextBox = new System.Windows.Forms.TextBox();
            this.patientLabel = new System.Windows.Forms.Label();
            this.lineControl1 = new FenvoRo.WindowsForms.General.LineControl();
            this.uploadToPdfPanel = new System.Windows.Forms.Panel();
            this.pictureBox_SaveDocumentIcon = new System.Windows.Forms.PictureBox();
            this.uploadPdfLabel = new System.Windows.Forms.Label();
            this.uploadPdfLinkLabel = new System.Windows.Forms.LinkLabel();
            this.uploadToPrintPreviewPanel = new System.Windows.Forms.Panel();
            this.pictureBox_PrinterIcon = new System.Windows.Forms.PictureBox();
            this.uploadPrintLabel = new System.Windows.Forms.Label();
            this.uploadPrintLinkLabel = new System.Windows.Forms.LinkLabel();
            this.upgradeDeviceFirmwarePanel = new System.Windows.Forms.Panel();
            this.pictureBox_upgradeDeviceFirmware = new System.Windows.Forms.PictureBox();
            this.upgradeDeviceFirmwareLabel = new System.Windows.Forms.Label();
            this.upgradeDeviceFirmwareLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsIcon)).BeginInit();
            this.changeDeviceDatePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Clock)).BeginInit();
            this.changeDeviceSettingsPanel.SuspendLayout();
            this.patientPanel.SuspendLayout();
            this.uploadToScreenPanel.SuspendLayout();
            this.uploadToPdfPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SaveDocumentIcon)).BeginInit();
            this.uploadToPrintPreviewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PrinterIcon)).BeginInit();
            this.upgradeDeviceFirmwarePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_upgradeDeviceFirmware)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_SettingsIcon
            // 
            this.pictureBox_SettingsIcon.Image = global::MicroSpirometerApp.Properties.Resources.SettingsIcon;
            this.pictureBox_SettingsIcon.Location = new System.Drawing.Point(6, 0);
            this.pictureBox_SettingsIcon.Name = "pictureBox_SettingsIcon";
            this.pictureBox_SettingsIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_SettingsIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_SettingsIcon.TabIndex = 25;
            this.pictureBox_SettingsIcon.TabStop = false;
            // 
            // changeDeviceSettingsLabel
            // 
            this.changeDeviceSettingsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.changeDeviceSettingsLabel.Location = new System.Drawing.Point(44, 15);
            this.changeDeviceSettingsLabel.Name = "changeDeviceSettingsLabel";
            this.changeDeviceSettingsLabel.Size = new System.Drawing.Size(353, 40);
            this.changeDeviceSettingsLabel.TabIndex = 24;
            this.changeDeviceSettingsLabel.Text = "Line 1\r\nLine 2\r\nLine 3";
            // 
            // changeDeviceSettingsLinkLabel
            // 
            this.changeDeviceSettingsLinkLabel.AutoSize = true;
            this.changeDeviceSettingsLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.changeDeviceSettingsLinkLabel.Location = new System.Drawing.Point(44, 0);
            this.changeDeviceSettingsLinkLabel.Name = "changeDeviceSettingsLinkLabel";
            this.changeDeviceSettingsLinkLabel.Size = new System.Drawing.Size(121, 13);
            this.changeDeviceSettingsLinkLabel.TabIndex = 107;
            this.changeDeviceSettingsLinkLabel.TabStop = true;
            this.changeDeviceSettingsLinkLabel.Text = "Change Device Settings";
            this.changeDeviceSettingsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.changeDeviceSettingsLinkLabel_LinkClicked);
            // 
            // actionsLabel
            // 
            this.actionsLabel.AutoSize = true;
            this.actionsLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.actionsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.actionsLabel.Location = new System.Drawing.Point(17, 242);
            this.actionsLabel.Name = "actionsLabel";
            this.actionsLabel.Size = new System.Drawing.Size(67, 25);
            this.actionsLabel.TabIndex = 18;
            this.actionsLabel.Text = "Actions";
            this.actionsLabel.UseCompatibleTextRendering = true;
            // 
            // changeDeviceDatePanel
            // 
            this.changeDeviceDatePanel.Controls.Add(this.pictureBox_Clock);
            this.changeDeviceDatePanel.Controls.Add(this.changeDeviceDateTimeLabel);
            this.changeDeviceDatePanel.Controls.Add(this.changeDeviceDateLinkLabel);
            this.changeDeviceDatePanel.Location = new System.Drawing.Point(17, 330);
            this.changeDeviceDatePanel.Name = "changeDeviceDatePanel";
            this.changeDeviceDatePanel.Size = new System.Drawing.Size(400, 46);
            this.changeDeviceDatePanel.TabIndex = 94;
            // 
            // pictureBox_Clock
            // 
            this.pictureBox_Clock.Image = global::MicroSpirometerApp.Properties.Resources.Clock;
            this.pictureBox_Clock.Location = new System.Drawing.Point(6, 0);
            this.pictureBox_Clock.Name = "pictureBox_Clock";
            this.pictureBox_Clock.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_Clock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_Clock.TabIndex = 28;
            this.pictureBox_Clock.TabStop = false;
            // 
            // changeDeviceDateTimeLabel
            // 
            this.changeDeviceDateTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.changeDeviceDateTimeLabel.Location = new System.Drawing.Point(44, 15);
            this.changeDeviceDateTimeLabel.Name = "changeDeviceDateTimeLabel";
            this.changeDeviceDateTimeLabel.Size = new System.Drawing.Size(353, 29);
            this.changeDeviceDateTimeLabel.TabIndex = 27;
            this.changeDeviceDateTimeLabel.Text = "Set the devices date/time and toggles dayligh savings on the device";
            // 
            // changeDeviceDateLinkLabel
            // 
            this.changeDeviceDateLinkLabel.AutoSize = true;
            this.changeDeviceDateLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.changeDeviceDateLinkLabel.Location = new System.Drawing.Point(44, 0);
            this.changeDeviceDateLinkLabel.Name = "changeDeviceDateLinkLabel";
            this.changeDeviceDateLinkLabel.Size = new System.Drawing.Size(131, 13);
            this.changeDeviceDateLinkLabel.TabIndex = 108;
            this.changeDeviceDateLinkLabel.TabStop = true;
            this.changeDeviceDateLinkLabel.Text = "Change Device Date/Time";
            this.changeDeviceDateLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.changeDeviceDateTimeLinkLabel_LinkClicked);
            // 
            // changeDeviceSettingsPanel
            // 
            this.changeDeviceSettingsPanel.Controls.Add(this.pictureBox_SettingsIcon);
            this.changeDeviceSettingsPanel.Controls.Add(this.changeDeviceSettingsLinkLabel);
            this.changeDeviceSettingsPanel.Controls.Add(this.changeDeviceSettingsLabel);
            this.changeDeviceSettingsPanel.Location = new System.Drawing.Point(17, 270);
            this.changeDeviceSettingsPanel.Name = "changeDeviceSettingsPanel";
            this.changeDeviceSettingsPanel.Size = new System.Drawing.Size(400, 60);
            this.changeDeviceSettingsPanel.TabIndex = 93;
            // 
            // patientPanel
            // 
            this.patientPanel.Controls.Add(this.patLastNameLabel);
            this.patientPanel.Controls.Add(this.patLastNameTextBox);
            this.patientPanel.Controls.Add(this.patFirstNameLabel);
            this.patientPanel.Controls.Add(this.patFirstNameTextBox);
            this.patientPanel.Controls.Add(this.uploadToScreenPanel);
            this.patientPanel.Controls.Add(this.patIDLabel);
            this.patientPanel.Controls.Add(this.patIDTextBox);
            this.patientPanel.Controls.Add(this.patientLabel);
            this.patientPanel.Location = new System.Drawing.Point(17, 10);
            this.patientPanel.Name = "patientPanel";
            this.patientPanel.Size = new System.Drawing.Size(400, 94);
            this.patientPanel.TabIndex = 90;
            // 
            // patLastNameLabel
            // 
            this.patLastNameLabel.AutoSize = true;
            this.patLastNameLabel.Location = new System.Drawing.Point(6, 61);
            this.patLastNameLabel.Name = "patLastNameLabel";
            this.patLastNameLabel.Size = new System.Drawing.Size(53, 13);
            this.patLastNameLabel.TabIndex = 25;
            this.patLastNameLabel.Text = "Surname:";
            // 
            // patLastNameTextBox
            // 
            this.patLastNameTextBox.Location = new System.Drawing.Point(91, 58);
            this.patLastNameTextBox.MaxLength = 50;
            this.patLastNameTextBox.Name = "patLastNameTextBox";
            this.patLastNameTextBox.Size = new System.Drawing.Size(100, 21);
            this.patLastNameTextBox.TabIndex = 103;
            // 
            // patFirstNameLabel
            // 
            this.patFirstNameLabel.AutoSize = true;
            this.patFirstNameLabel.Location = new System.Drawing.Point(199, 61);
            this.patFirstNameLabel.Name = "patFirstNameLabel";
            this.patFirstNameLabel.Size = new System.Drawing.Size(62, 13);
            this.patFirstNameLabel.TabIndex = 24;
            this.patFirstNameLabel.Text = "First Name:";
            // 
            // patFirstNameTextBox
            // 
            this.patFirstNameTextBox.Location = new System.Drawing.Point(294, 58);
            this.patFirstNameTextBox.MaxLength = 50;
            this.patFirstNameTextBox.Name = "patFirstNameTextBox";
            this.patFirstNameTextBox.Size = new System.Drawing.Size(100, 21);
            this.patFirstNameTextBox.TabIndex = 104;
            // 
            // uploadToScreenPanel
            // 
            this.uploadToScreenPanel.Controls.Add(this.uploadToScreen);
            this.uploadToScreenPanel.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::MicroSpirometerApp.Properties.Settings.Default, "AllowUploadToScreen", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.uploadToScreenPanel.Location = new System.Drawing.Point(263, 3);
            this.uploadToScreenPanel.Name = "uploadToScreenPanel";
            this.uploadToScreenPanel.Size = new System.Drawing.Size(134, 18);
            this.uploadToScreenPanel.TabIndex = 35;
            this.uploadToScreenPanel.TabStop = true;
            this.uploadToScreenPanel.Visible = global::MicroSpirometerApp.Properties.Settings.Default.AllowUploadToScreen;
            // 
            // uploadToScreen
            // 
            this.uploadToScreen.AutoSize = true;
            this.uploadToScreen.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uploadToScreen.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.uploadToScreen.Location = new System.Drawing.Point(3, 0);
            this.uploadToScreen.Name = "uploadToScreen";
            this.uploadToScreen.Size = new System.Drawing.Size(127, 13);
            this.uploadToScreen.TabIndex = 101;
            this.uploadToScreen.TabStop = true;
            this.uploadToScreen.Text = "Upload Results to Screen";
            this.uploadToScreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uploadToScreen_LinkClicked);
            // 
            // patIDLabel
            // 
            this.patIDLabel.AutoSize = true;
            this.patIDLabel.Location = new System.Drawing.Point(6, 34);
            this.patIDLabel.Name = "patIDLabel";
            this.patIDLabel.Size = new System.Drawing.Size(22, 13);
            this.patIDLabel.TabIndex = 23;
            this.patIDLabel.Text = "ID:";
            // 
            // patIDTextBox
            // 
            this.patIDTextBox.Location = new System.Drawing.Point(91, 31);
            this.patIDTextBox.MaxLength = 20;
            this.patIDTextBox.Name = "patIDTextBox";
            this.patIDTextBox.Size = new System.Drawing.Size(100, 21);
            this.patIDTextBox.TabIndex = 102;
            // 
            // patientLabel
            // 
            this.patientLabel.AutoSize = true;
            this.patientLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.patientLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.patientLabel.Location = new System.Drawing.Point(-4, 0);
            this.patientLabel.Name = "patientLabel";
            this.patientLabel.Size = new System.Drawing.Size(69, 19);
            this.patientLabel.TabIndex = 25;
            this.patientLabel.Text = "Patient";
            // 
            // lineControl1
            // 
            this.lineControl1.ForeColor = System.Drawing.Color.DarkGray;
            this.lineControl1.Location = new System.Drawing.Point(0, 232);
            this.lineControl1.Name = "lineControl1";
            this.lineControl1.Size = new System.Drawing.Size(428, 1);
            this.lineControl1.TabIndex = 37;
            this.lineControl1.TabStop = false;
            this.lineControl1.Text = "lineControl1";
            // 
            // uploadToPdfPanel
            // 
            this.uploadToPdfPanel.Controls.Add(this.pictureBox_SaveDocumentIcon);
            this.uploadToPdfPanel.Controls.Add(this.uploadPdfLabel);
            this.uploadToPdfPanel.Controls.Add(this.uploadPdfLinkLabel);
            this.uploadToPdfPanel.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::MicroSpirometerApp.Properties.Settings.Default, "AllowUploadToPdf", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.uploadToPdfPanel.Location = new System.Drawing.Point(17, 165);
            this.uploadToPdfPanel.Name = "uploadToPdfPanel";
            this.uploadToPdfPanel.Size = new System.Drawing.Size(400, 60);
            this.uploadToPdfPanel.TabIndex = 92;
            this.uploadToPdfPanel.TabStop = true;
            this.uploadToPdfPanel.Visible = global::MicroSpirometerApp.Properties.Settings.Default.AllowUploadToPdf;
            // 
            // pictureBox_SaveDocumentIcon
            // 
            this.pictureBox_SaveDocumentIcon.Image = global::MicroSpirometerApp.Properties.Resources.SaveDocumentIcon;
            this.pictureBox_SaveDocumentIcon.Location = new System.Drawing.Point(6, 0);
            this.pictureBox_SaveDocumentIcon.Name = "pictureBox_SaveDocumentIcon";
            this.pictureBox_SaveDocumentIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_SaveDocumentIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_SaveDocumentIcon.TabIndex = 22;
            this.pictureBox_SaveDocumentIcon.TabStop = false;
            // 
            // uploadPdfLabel
            // 
            this.uploadPdfLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uploadPdfLabel.Location = new System.Drawing.Point(44, 15);
            this.uploadPdfLabel.Name = "uploadPdfLabel";
            this.uploadPdfLabel.Size = new System.Drawing.Size(333, 40);
            this.uploadPdfLabel.TabIndex = 21;
            this.uploadPdfLabel.Text = "Uploads and prints the last results performed on the device";
            // 
            // uploadPdfLinkLabel
            // 
            this.uploadPdfLinkLabel.AutoSize = true;
            this.uploadPdfLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.uploadPdfLinkLabel.Location = new System.Drawing.Point(44, 0);
            this.uploadPdfLinkLabel.Name = "uploadPdfLinkLabel";
            this.uploadPdfLinkLabel.Size = new System.Drawing.Size(132, 13);
            this.uploadPdfLinkLabel.TabIndex = 106;
            this.uploadPdfLinkLabel.TabStop = true;
            this.uploadPdfLinkLabel.Text = "Upload Results to PDF File";
            this.uploadPdfLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uploadPdfLinkLabel_LinkClicked);
            // 
            // uploadToPrintPreviewPanel
            // 
            this.uploadToPrintPreviewPanel.Controls.Add(this.pictureBox_PrinterIcon);
            this.uploadToPrintPreviewPanel.Controls.Add(this.uploadPrintLabel);
            this.uploadToPrintPreviewPanel.Controls.Add(this.uploadPrintLinkLabel);
            this.uploadToPrintPreviewPanel.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::MicroSpirometerApp.Properties.Settings.Default, "AllowUploadToPrintPreview", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.uploadToPrintPreviewPanel.Location = new System.Drawing.Point(17, 105);
            this.uploadToPrintPreviewPanel.Name = "uploadToPrintPreviewPanel";
            this.uploadToPrintPreviewPanel.Size = new System.Drawing.Size(400, 60);
            this.uploadToPrintPreviewPanel.TabIndex = 91;
            this.uploadToPrintPreviewPanel.TabStop = true;
            this.uploadToPrintPreviewPanel.Visible = global::MicroSpirometerApp.Properties.Settings.Default.AllowUploadToPrintPreview;
            // 
            // pictureBox_PrinterIcon
            // 
            this.pictureBox_PrinterIcon.Image = global::MicroSpirometerApp.Properties.Resources.PrinterIcon;
            this.pictureBox_PrinterIcon.Location = new System.Drawing.Point(6, 0);
            this.pictureBox_PrinterIcon.Name = "pictureBox_PrinterIcon";
            this.pictureBox_PrinterIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_PrinterIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_PrinterIcon.TabIndex = 19;
            this.pictureBox_PrinterIcon.TabStop = false;
            // 
            // uploadPrintLabel
            // 
            this.uploadPrintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uploadPrintLabel.Location = new System.Drawing.Point(44, 15);
            this.uploadPrintLabel.Name = "uploadPrintLabel";
            this.uploadPrintLabel.Size = new System.Drawing.Size(350, 40);
            this.uploadPrintLabel.TabIndex = 17;
            this.uploadPrintLabel.Text = "Uploads and prints the last results performed on the device";
            // 
            // uploadPrintLinkLabel
            // 
            this.uploadPrintLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uploadPrintLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.uploadPrintLinkLabel.Location = new System.Drawing.Point(44, 0);
            this.uploadPrintLinkLabel.Name = "uploadPrintLinkLabel";
            this.uploadPrintLinkLabel.Size = new System.Drawing.Size(350, 26);
            this.uploadPrintLinkLabel.TabIndex = 105;
            this.uploadPrintLinkLabel.TabStop = true;
            this.uploadPrintLinkLabel.Text = "Upload Results to Print Preview";
            this.uploadPrintLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uploadPrintLinkLabel_LinkClicked);
            // 
            // upgradeDeviceFirmwarePanel
            // 
            this.upgradeDeviceFirmwarePanel.Controls.Add(this.pictureBox_upgradeDeviceFirmware);
            this.upgradeDeviceFirmwarePanel.Controls.Add(this.upgradeDeviceFirmwareLabel);
            this.upgradeDeviceFirmwarePanel.Controls.Add(this.upgradeDeviceFirmwareLinkLabel);
            this.upgradeDeviceFirmwarePanel.Location = new System.Drawing.Point(17, 376);
            this.upgradeDeviceFirmwarePanel.Name = "upgradeDeviceFirmwarePanel";
            this.upgradeDeviceFirmwarePanel.Size = new System.Drawing.Size(400, 36);
            this.upgradeDeviceFirmwarePanel.TabIndex = 95;
            this.upgradeDeviceFirmwarePanel.Visible = global::MicroSpirometerApp.Properties.Settings.Default.AllowDeviceUpgrade;
            // 
            // pictureBox_upgradeDeviceFirmware
            // 
            this.pictureBox_upgradeDeviceFirmware.Image = global::MicroSpirometerApp.Properties.Resources.FwUpgradeIcon;
            this.pictureBox_upgradeDeviceFirmware.Location = new System.Drawing.Point(6, 0);
            this.pictureBox_upgradeDeviceFirmware.Name = "pictureBox_upgradeDeviceFirmware";
            this.pictureBox_upgradeDeviceFirmware.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_upgradeDeviceFirmware.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_upgradeDeviceFirmware.TabIndex = 28;
            this.pictureBox_upgradeDeviceFirmware.TabStop = false;
            // 
            // upgradeDeviceFirmwareLabel
            // 
            this.upgradeDeviceFirmwareLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.upgradeDeviceFirmwareLabel.Location = new System.Drawing.Point(44, 13);
            this.upgradeDeviceFirmwareLabel.Name = "upgradeDeviceFirmwareLabel";
            this.upgradeDeviceFirmwareLabel.Size = new System.Drawing.Size(353, 19);
            this.upgradeDeviceFirmwareLabel.TabIndex = 27;
            this.upgradeDeviceFirmwareLabel.Text = "Uploads and prints the last results performed on the device";
            // 
            // upgradeDeviceFirmwareLinkLabel
            // 
            this.upgradeDeviceFirmwareLinkLabel.AutoSize = true;
            this.upgradeDeviceFirmwareLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.upgradeDeviceFirmwareLinkLabel.Location = new System.Drawing.Point(44, 0);
            this.upgradeDeviceFirmwareLinkLabel.Name = "upgradeDeviceFirmwareLinkLabel";
            this.upgradeDeviceFirmwareLinkLabel.Size = new System.Drawing.Size(130, 13);
            this.upgradeDeviceFirmwareLinkLabel.TabIndex = 109;
            this.upgradeDeviceFirmwareLinkLabel.TabStop = true;
            this.upgradeDeviceFirmwareLinkLabel.Text = "Upgrade Device Firmware";
            this.upgradeDeviceFirmwareLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.upgradeDeviceFirmwareLinkLabel_LinkClicked);
            // 
            // ActionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lineControl1);
            this.Controls.Add(this.patientPanel);
            this.Controls.Add(this.changeDeviceSettingsPanel);
            this.Controls.Add(this.changeDeviceDatePanel);
            this.Controls.Add(this.uploadToPdfPanel);
            this.Controls.Add(this.uploadToPrintPreviewPanel);
            this.Controls.Add(this.upgradeDeviceFirmwarePanel);
            this.Controls.Add(this.actionsLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ActionsPanel";
            this.Size = new System.Drawing.Size(428, 423);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SettingsIcon)).EndInit();
            this.changeDeviceDatePanel.ResumeLayout(false);
            this.changeDeviceDatePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Clock)).EndInit();
            this.changeDeviceSettingsPanel.ResumeLayout(false);
            this.changeDeviceSettingsPanel.PerformLayout();
            this.patientPanel.ResumeLayout(false);
            this.patientPanel.PerformLayout();
            this.uploadToScreenPanel.ResumeLayout(false);
            this.uploadToScreenPanel.PerformLayout();
            this.uploadToPdfPanel.ResumeLayout(false);
            this.uploadToPdfPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SaveDocumentIcon)).EndInit();
            this.uploadToPrintPreviewPanel.ResumeLayout(false);
            this.uploadToPrintPreviewPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PrinterIcon)).EndInit();
            this.upgradeDeviceFirmwarePanel.ResumeLayout(false);
            this.upgradeDeviceFirmwarePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_upgradeDeviceFirmware)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.PictureBox pictureBox_upgradeDeviceFirmware;
        public System.Windows.Forms.Label upgradeDeviceFirmwareLabel;
        public System.Windows.Forms.LinkLabel upgradeDeviceFirmwareLinkLabel;
        private System.Windows.Forms.PictureBox pictureBox_SettingsIcon;
        private System.Windows.Forms.Label changeDeviceSettingsLabel;
        private System.Windows.Forms.LinkLabel changeDeviceSettingsLinkLabel;
        private System.Windows.Forms.PictureBox pictureBox_SaveDocumentIcon;
        private System.Windows.Forms.Label uploadPdfLabel;
        private System.Windows.Forms.LinkLabel uploadPdfLinkLabel;
        private System.Windows.Forms.PictureBox pictureBox_PrinterIcon;
        private System.Windows.Forms.Label actionsLabel;
        private System.Windows.Forms.Label uploadPrintLabel;
        private System.Windows.Forms.LinkLabel uploadPrintLinkLabel;
        private System.Windows.Forms.LinkLabel uploadToScreen;
        private System.Windows.Forms.Panel uploadToPrintPreviewPanel;
        private System.Windows.Forms.Panel uploadToPdfPanel;
        private System.Windows.Forms.Panel uploadToScreenPanel;
        private System.Windows.Forms.Panel changeDeviceDatePanel;
        private System.Windows.Forms.PictureBox pictureBox_Clock;
        private System.Windows.Forms.Label changeDeviceDateTimeLabel;
        private System.Windows.Forms.LinkLabel changeDeviceDateLinkLabel;
        private System.Windows.Forms.Panel changeDeviceSettingsPanel;
        private System.Windows.Forms.Panel patientPanel;
        private System.Windows.Forms.Label patLastNameLabel;
        private System.Windows.Forms.TextBox patLastNameTextBox;
        private System.Windows.Forms.Label patFirstNameLabel;
        private System.Windows.Forms.TextBox patFirstNameTextBox;
        private System.Windows.Forms.Label patIDLabel;
        private System.Windows.Forms.TextBox patIDTextBox;
        private System.Windows.Forms.Label patientLabel;
        private FenvoRo.WindowsForms.General.LineControl lineControl1;
        public System.Windows.Forms.Panel upgradeDeviceFirmwarePanel;
    }
}
