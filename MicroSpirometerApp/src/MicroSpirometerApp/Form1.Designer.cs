namespace MicroSpirometerApp
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.getUnitIdButton = new System.Windows.Forms.Button();
            this.OpenButton = new System.Windows.Forms.Button();
            this.outputTextBox = new System.Windows.Forms.TextBox();
            this.getDateTimeButton = new System.Windows.Forms.Button();
            this.SetDateTime = new System.Windows.Forms.Button();
            this.clearResultsBtn = new System.Windows.Forms.Button();
            this.factoryResetBtn = new System.Windows.Forms.Button();
            this.getallResultsButton = new System.Windows.Forms.Button();
            this.getDeviceSerialButton = new System.Windows.Forms.Button();
            this.getSettingsBtn = new System.Windows.Forms.Button();
            this.BootloaderBtn = new System.Windows.Forms.Button();
            this.programFirmwareButton = new System.Windows.Forms.Button();
            this.setDeviceSerialButton = new System.Windows.Forms.Button();
            this.setPcbaSerialButton = new System.Windows.Forms.Button();
            this.getPcbaSerialButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.initWaveformsButton = new System.Windows.Forms.Button();
            this.startCollectingButton = new System.Windows.Forms.Button();
            this.waveformPanel = new System.Windows.Forms.Panel();
            this.getOneWaveformButton = new System.Windows.Forms.Button();
            this.commsTestButton = new System.Windows.Forms.Button();
            this.startCommsTestButton = new System.Windows.Forms.Button();
            this.buttonRemoteBlow = new System.Windows.Forms.Button();
            this.powerDownButton = new System.Windows.Forms.Button();
            this.rebootButton = new System.Windows.Forms.Button();
            this.startBattTestButton = new System.Windows.Forms.Button();
            this.stopBattTestButton = new System.Windows.Forms.Button();
            this.button_GetRawData = new System.Windows.Forms.Button();
            this.button_ClearOutputBox = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // getUnitIdButton
            // 
            this.getUnitIdButton.Location = new System.Drawing.Point(12, 80);
            this.getUnitIdButton.Name = "getUnitIdButton";
            this.getUnitIdButton.Size = new System.Drawing.Size(99, 26);
            this.getUnitIdButton.TabIndex = 0;
            this.getUnitIdButton.Text = "GetUnitId";
            this.getUnitIdButton.UseVisualStyleBackColor = true;
            this.getUnitIdButton.Click += new System.EventHandler(this.getUnitIdButton_Click);
            // 
            // OpenButton
            // 
            this.OpenButton.Location = new System.Drawing.Point(21, 22);
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(75, 23);
            this.OpenButton.TabIndex = 1;
            this.OpenButton.Text = "Open";
            this.OpenButton.UseVisualStyleBackColor = true;
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // outputTextBox
            // 
            this.outputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.outputTextBox.Location = new System.Drawing.Point(257, 0);
            this.outputTextBox.Multiline = true;
            this.outputTextBox.Name = "outputTextBox";
            this.outputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.outputTextBox.Size = new System.Drawing.Size(668, 357);
            this.outputTextBox.TabIndex = 2;
            // 
            // getDateTimeButton
            // 
            this.getDateTimeButton.Location = new System.Drawing.Point(12, 225);
            this.getDateTimeButton.Name = "getDateTimeButton";
            this.getDateTimeButton.Size = new System.Drawing.Size(99, 26);
            this.getDateTimeButton.TabIndex = 3;
            this.getDateTimeButton.Text = "GetDateTime";
            this.getDateTimeButton.UseVisualStyleBackColor = true;
            this.getDateTimeButton.Click += new System.EventHandler(this.getDateTimeButton_Click);
            // 
            // SetDateTime
            // 
            this.SetDateTime.Location = new System.Drawing.Point(117, 225);
            this.SetDateTime.Name = "SetDateTime";
            this.SetDateTime.Size = new System.Drawing.Size(99, 26);
            this.SetDateTime.TabIndex = 4;
            this.SetDateTime.Text = "SetDateTime";
            this.SetDateTime.UseVisualStyleBackColor = true;
            this.SetDateTime.Click += new System.EventHandler(this.SetDateTime_Click);
            // 
            // clearResultsBtn
            // 
            this.clearResultsBtn.Location = new System.Drawing.Point(117, 179);
            this.clearResultsBtn.Name = "clearResultsBtn";
            this.clearResultsBtn.Size = new System.Drawing.Size(99, 26);
            this.clearResultsBtn.TabIndex = 6;
            this.clearResultsBtn.Text = "Clear Results";
            this.clearResultsBtn.UseVisualStyleBackColor = true;
            this.clearResultsBtn.Click += new System.EventHandler(this.clearResultsBtn_Click);
            // 
            // factoryResetBtn
            // 
            this.factoryResetBtn.Location = new System.Drawing.Point(12, 179);
            this.factoryResetBtn.Name = "factoryResetBtn";
            this.factoryResetBtn.Size = new System.Drawing.Size(99, 26);
            this.factoryResetBtn.TabIndex = 5;
            this.factoryResetBtn.Text = "Factory Reset";
            this.factoryResetBtn.UseVisualStyleBackColor = true;
            // 
            // getallResultsButton
            // 
            this.getallResultsButton.Location = new System.Drawing.Point(61, 297);
            this.getallResultsButton.Name = "getallResultsButton";
            this.getallResultsButton.Size = new System.Drawing.Size(99, 23);
            this.getallResultsButton.TabIndex = 7;
            this.getallResultsButton.Text = "GetAllResults";
            this.getallResultsButton.UseVisualStyleBackColor = true;
            this.getallResultsButton.Click += new System.EventHandler(this.getallResultsButton_Click);
            // 
            // getDeviceSerialButton
            // 
            this.getDeviceSerialButton.Location = new System.Drawing.Point(12, 115);
            this.getDeviceSerialButton.Name = "getDeviceSerialButton";
            this.getDeviceSerialButton.Size = new System.Drawing.Size(99, 26);
            this.getDeviceSerialButton.TabIndex = 8;
            this.getDeviceSerialButton.Text = "Get Device SN";
            this.getDeviceSerialButton.UseVisualStyleBackColor = true;
            this.getDeviceSerialButton.Click += new System.EventHandler(this.getSerialButton_Click);
            // 
            // getSettingsBtn
            // 
            this.getSettingsBtn.Location = new System.Drawing.Point(61, 268);
            this.getSettingsBtn.Name = "getSettingsBtn";
            this.getSettingsBtn.Size = new System.Drawing.Size(99, 23);
            this.getSettingsBtn.TabIndex = 9;
            this.getSettingsBtn.Text = "GetSettings";
            this.getSettingsBtn.UseVisualStyleBackColor = true;
            this.getSettingsBtn.Click += new System.EventHandler(this.getSettingsBtn_Click);
            // 
            // BootloaderBtn
            // 
            this.BootloaderBtn.Location = new System.Drawing.Point(152, 22);
            this.BootloaderBtn.Name = "BootloaderBtn";
            this.BootloaderBtn.Size = new System.Drawing.Size(99, 26);
            this.BootloaderBtn.TabIndex = 5;
            this.BootloaderBtn.Text = "Bootloader";
            this.BootloaderBtn.UseVisualStyleBackColor = true;
            this.BootloaderBtn.Click += new System.EventHandler(this.BootloaderBtn_Click);
            // 
            // programFirmwareButton
            // 
            this.programFirmwareButton.Location = new System.Drawing.Point(12, 535);
            this.programFirmwareButton.Name = "programFirmwareButton";
            this.programFirmwareButton.Size = new System.Drawing.Size(119, 23);
            this.programFirmwareButton.TabIndex = 10;
            this.programFirmwareButton.Text = "Program Firmware";
            this.programFirmwareButton.UseVisualStyleBackColor = true;
            this.programFirmwareButton.Click += new System.EventHandler(this.programFirmwareButton_Click);
            // 
            // setDeviceSerialButton
            // 
            this.setDeviceSerialButton.Location = new System.Drawing.Point(117, 115);
            this.setDeviceSerialButton.Name = "setDeviceSerialButton";
            this.setDeviceSerialButton.Size = new System.Drawing.Size(99, 26);
            this.setDeviceSerialButton.TabIndex = 11;
            this.setDeviceSerialButton.Text = "Set Device SN";
            this.setDeviceSerialButton.UseVisualStyleBackColor = true;
            this.setDeviceSerialButton.Click += new System.EventHandler(this.setSerialButton_Click);
            // 
            // setPcbaSerialButton
            // 
            this.setPcbaSerialButton.Location = new System.Drawing.Point(117, 147);
            this.setPcbaSerialButton.Name = "setPcbaSerialButton";
            this.setPcbaSerialButton.Size = new System.Drawing.Size(99, 26);
            this.setPcbaSerialButton.TabIndex = 13;
            this.setPcbaSerialButton.Text = "Set PCBA SN";
            this.setPcbaSerialButton.UseVisualStyleBackColor = true;
            this.setPcbaSerialButton.Click += new System.EventHandler(this.setPcbaSerialButton_Click);
            // 
            // getPcbaSerialButton
            // 
            this.getPcbaSerialButton.Location = new System.Drawing.Point(12, 147);
            this.getPcbaSerialButton.Name = "getPcbaSerialButton";
            this.getPcbaSerialButton.Size = new System.Drawing.Size(99, 26);
            this.getPcbaSerialButton.TabIndex = 12;
            this.getPcbaSerialButton.Text = "Get PCBA SN";
            this.getPcbaSerialButton.UseVisualStyleBackColor = true;
            this.getPcbaSerialButton.Click += new System.EventHandler(this.getPcbaSerialButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(21, 51);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 14;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // initWaveformsButton
            // 
            this.initWaveformsButton.Location = new System.Drawing.Point(282, 403);
            this.initWaveformsButton.Name = "initWaveformsButton";
            this.initWaveformsButton.Size = new System.Drawing.Size(100, 31);
            this.initWaveformsButton.TabIndex = 15;
            this.initWaveformsButton.Text = "Init Waveforms";
            this.initWaveformsButton.UseVisualStyleBackColor = true;
            this.initWaveformsButton.Click += new System.EventHandler(this.initWaveformsButton_Click);
            // 
            // startCollectingButton
            // 
            this.startCollectingButton.Location = new System.Drawing.Point(271, 440);
            this.startCollectingButton.Name = "startCollectingButton";
            this.startCollectingButton.Size = new System.Drawing.Size(111, 31);
            this.startCollectingButton.TabIndex = 16;
            this.startCollectingButton.Text = "Start Collecting";
            this.startCollectingButton.UseVisualStyleBackColor = true;
            this.startCollectingButton.Click += new System.EventHandler(this.startCollectingButton_Click);
            // 
            // waveformPanel
            // 
            this.waveformPanel.Location = new System.Drawing.Point(399, 403);
            this.waveformPanel.Name = "waveformPanel";
            this.waveformPanel.Size = new System.Drawing.Size(500, 155);
            this.waveformPanel.TabIndex = 17;
            this.waveformPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.waveformPanel_Paint);
            // 
            // getOneWaveformButton
            // 
            this.getOneWaveformButton.Location = new System.Drawing.Point(291, 477);
            this.getOneWaveformButton.Name = "getOneWaveformButton";
            this.getOneWaveformButton.Size = new System.Drawing.Size(91, 31);
            this.getOneWaveformButton.TabIndex = 18;
            this.getOneWaveformButton.Text = "Get 1";
            this.getOneWaveformButton.UseVisualStyleBackColor = true;
            this.getOneWaveformButton.Click += new System.EventHandler(this.getOneWaveformButton_Click);
            // 
            // commsTestButton
            // 
            this.commsTestButton.Location = new System.Drawing.Point(21, 390);
            this.commsTestButton.Name = "commsTestButton";
            this.commsTestButton.Size = new System.Drawing.Size(99, 26);
            this.commsTestButton.TabIndex = 20;
            this.commsTestButton.Text = "Comms Test";
            this.commsTestButton.UseVisualStyleBackColor = true;
            this.commsTestButton.Click += new System.EventHandler(this.commsTestButton_Click);
            // 
            // startCommsTestButton
            // 
            this.startCommsTestButton.Location = new System.Drawing.Point(21, 358);
            this.startCommsTestButton.Name = "startCommsTestButton";
            this.startCommsTestButton.Size = new System.Drawing.Size(99, 26);
            this.startCommsTestButton.TabIndex = 19;
            this.startCommsTestButton.Text = "Start Comms Test";
            this.startCommsTestButton.UseVisualStyleBackColor = true;
            this.startCommsTestButton.Click += new System.EventHandler(this.startCommsTestButton_Click);
            // 
            // buttonRemoteBlow
            // 
            this.buttonRemoteBlow.Location = new System.Drawing.Point(204, 535);
            this.buttonRemoteBlow.Name = "buttonRemoteBlow";
            this.buttonRemoteBlow.Size = new System.Drawing.Size(105, 23);
            this.buttonRemoteBlow.TabIndex = 21;
            this.buttonRemoteBlow.Text = "RemoteBlow";
            this.buttonRemoteBlow.UseVisualStyleBackColor = true;
            this.buttonRemoteBlow.Click += new System.EventHandler(this.buttonRemoteBlow_Click);
            // 
            // powerDownButton
            // 
            this.powerDownButton.Location = new System.Drawing.Point(152, 49);
            this.powerDownButton.Name = "powerDownButton";
            this.powerDownButton.Size = new System.Drawing.Size(99, 26);
            this.powerDownButton.TabIndex = 22;
            this.powerDownButton.Text = "Power Down";
            this.powerDownButton.UseVisualStyleBackColor = true;
            this.powerDownButton.Click += new System.EventHandler(this.powerDownButton_Click);
            // 
            // rebootButton
            // 
            this.rebootButton.Location = new System.Drawing.Point(152, 80);
            this.rebootButton.Name = "rebootButton";
            this.rebootButton.Size = new System.Drawing.Size(99, 26);
            this.rebootButton.TabIndex = 23;
            this.rebootButton.Text = "Reboot";
            this.rebootButton.UseVisualStyleBackColor = true;
            this.rebootButton.Click += new System.EventHandler(this.rebootButton_Click);
            // 
            // startBattTestButton
            // 
            this.startBattTestButton.Location = new System.Drawing.Point(152, 358);
            this.startBattTestButton.Name = "startBattTestButton";
            this.startBattTestButton.Size = new System.Drawing.Size(75, 23);
            this.startBattTestButton.TabIndex = 24;
            this.startBattTestButton.Text = "Start Batt Test";
            this.startBattTestButton.UseVisualStyleBackColor = true;
            this.startBattTestButton.Click += new System.EventHandler(this.startBattTestButton_Click);
            // 
            // stopBattTestButton
            // 
            this.stopBattTestButton.Location = new System.Drawing.Point(152, 390);
            this.stopBattTestButton.Name = "stopBattTestButton";
            this.stopBattTestButton.Size = new System.Drawing.Size(75, 23);
            this.stopBattTestButton.TabIndex = 25;
            this.stopBattTestButton.Text = "Stop Batt Test";
            this.stopBattTestButton.UseVisualStyleBackColor = true;
            this.stopBattTestButton.Click += new System.EventHandler(this.stopBattTestButton_Click);
            // 
            // button_GetRawData
            // 
            this.button_GetRawData.Location = new System.Drawing.Point(61, 326);
            this.button_GetRawData.Name = "button_GetRawData";
            this.button_GetRawData.Size = new System.Drawing.Size(99, 23);
            this.button_GetRawData.TabIndex = 7;
            this.button_GetRawData.Text = "GetRawData";
            this.button_GetRawData.UseVisualStyleBackColor = true;
            this.button_GetRawData.Click += new System.EventHandler(this.button_GetRawData_Click);
            // 
            // button_ClearOutputBox
            // 
            this.button_ClearOutputBox.Location = new System.Drawing.Point(756, 363);
            this.button_ClearOutputBox.Name = "button_ClearOutputBox";
            this.button_ClearOutputBox.Size = new System.Drawing.Size(155, 23);
            this.button_ClearOutputBox.TabIndex = 26;
            this.button_ClearOutputBox.Text = "Clear OutputBox";
            this.button_ClearOutputBox.UseVisualStyleBackColor = true;
            this.button_ClearOutputBox.Click += new System.EventHandler(this.button_ClearOutputBox_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 570);
            this.Controls.Add(this.button_ClearOutputBox);
            this.Controls.Add(this.stopBattTestButton);
            this.Controls.Add(this.startBattTestButton);
            this.Controls.Add(this.rebootButton);
            this.Controls.Add(this.powerDownButton);
            this.Controls.Add(this.buttonRemoteBlow);
            this.Controls.Add(this.commsTestButton);
            this.Controls.Add(this.startCommsTestButton);
            this.Controls.Add(this.getOneWaveformButton);
            this.Controls.Add(this.waveformPanel);
            this.Controls.Add(this.startCollectingButton);
            this.Controls.Add(this.initWaveformsButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.setPcbaSerialButton);
            this.Controls.Add(this.getPcbaSerialButton);
            this.Controls.Add(this.setDeviceSerialButton);
            this.Controls.Add(this.programFirmwareButton);
            this.Controls.Add(this.getSettingsBtn);
            this.Controls.Add(this.getDeviceSerialButton);
            this.Controls.Add(this.button_GetRawData);
            this.Controls.Add(this.getallResultsButton);
            this.Controls.Add(this.clearResultsBtn);
            this.Controls.Add(this.BootloaderBtn);
            this.Controls.Add(this.factoryResetBtn);
            this.Controls.Add(this.SetDateTime);
            this.Controls.Add(this.getDateTimeButton);
            this.Controls.Add(this.outputTextBox);
            this.Controls.Add(this.OpenButton);
            this.Controls.Add(this.getUnitIdButton);
            this.Name = "Form1";
            this.Text = "commstest";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button getUnitIdButton;
        private System.Windows.Forms.Button OpenButton;
        private System.Windows.Forms.TextBox outputTextBox;
        private System.Windows.Forms.Button getDateTimeButton;
        private System.Windows.Forms.Button SetDateTime;
        private System.Windows.Forms.Button clearResultsBtn;
        private System.Windows.Forms.Button factoryResetBtn;
        private System.Windows.Forms.Button getallResultsButton;
        private System.Windows.Forms.Button getDeviceSerialButton;
        private System.Windows.Forms.Button getSettingsBtn;
        private System.Windows.Forms.Button BootloaderBtn;
        private System.Windows.Forms.Button programFirmwareButton;
        private System.Windows.Forms.Button setDeviceSerialButton;
        private System.Windows.Forms.Button setPcbaSerialButton;
        private System.Windows.Forms.Button getPcbaSerialButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button initWaveformsButton;
        private System.Windows.Forms.Button startCollectingButton;
        private System.Windows.Forms.Panel waveformPanel;
        private System.Windows.Forms.Button getOneWaveformButton;
        private System.Windows.Forms.Button commsTestButton;
        private System.Windows.Forms.Button startCommsTestButton;
        private System.Windows.Forms.Button buttonRemoteBlow;
        private System.Windows.Forms.Button powerDownButton;
        private System.Windows.Forms.Button rebootButton;
        private System.Windows.Forms.Button startBattTestButton;
        private System.Windows.Forms.Button stopBattTestButton;
        private System.Windows.Forms.Button button_GetRawData;
        private System.Windows.Forms.Button button_ClearOutputBox;
    }
}
