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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.commsTestButton = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.buttonRemoteBlow = new System.Windows.Forms.Button();
            this.powerDownButton = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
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
            this.getallResultsButton.Click += new System.EventHandler(this.button1_Click);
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
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(282, 403);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 31);
            this.button1.TabIndex = 15;
            this.button1.Text = "Init Waveforms";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(271, 440);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(111, 31);
            this.button2.TabIndex = 16;
            this.button2.Text = "Start Collecting";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(399, 403);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 155);
            this.panel1.TabIndex = 17;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(291, 477);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(91, 31);
            this.button3.TabIndex = 18;
            this.button3.Text = "Get 1";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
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
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(21, 358);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(99, 26);
            this.button5.TabIndex = 19;
            this.button5.Text = "Start Comms Test";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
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
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(152, 80);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(99, 26);
            this.button6.TabIndex = 23;
            this.button6.Text = "Reboot";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(152, 358);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(75, 23);
            this.button7.TabIndex = 24;
            this.button7.Text = "Start Batt Test";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(152, 390);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 25;
            this.button8.Text = "Stop Batt Test";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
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
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.powerDownButton);
            this.Controls.Add(this.buttonRemoteBlow);
            this.Controls.Add(this.commsTestButton);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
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
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button commsTestButton;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button buttonRemoteBlow;
        private System.Windows.Forms.Button powerDownButton;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button_GetRawData;
        private System.Windows.Forms.Button button_ClearOutputBox;
    }
}
