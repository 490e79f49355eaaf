using System;
using System.Management;
using System.IO.Ports;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommsNET;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using FenvoRo.Common.Examinations;
using FenvoRo.Common;
using FenvoRo.Spirometry;
using FenvoRo.WindowsForms.General;

namespace MicroSpirometerApp.Controls
{
    public class MainPanel : System.Windows.Forms.UserControl, ILocalizable
    {
        #region Control Events

        #region Constructor

        public MainPanel()
        {
            deviceStatus = DeviceStatus.NotConnected;

            InitializeComponent();
            Localize();
        }

        #endregion

        #region MainPanel Events

        private void MainPanel_Load(object sender, System.EventArgs e)
        {
            actionsPanel.OnUploadPrintPreviewClicked += new System.EventHandler(this.actionsPanel1_OnUploadPrintPreviewClicked);
            actionsPanel.OnUploadPdfClicked += new System.EventHandler(this.actionsPanel1_OnUploadPdfClicked);
            actionsPanel.OnCustomiseDeviceClicked += new System.EventHandler(this.actionsPanel1_OnCustomiseDeviceClicked);
            actionsPanel.OnUploadToScreenClicked += new System.EventHandler(this.actionsPanel1_OnUploadToScreenClicked);
            actionsPanel.OnDeviceUpgradeClicked += new System.EventHandler(this.actionsPanel1_OnDeviceUpgradeClicked);
            actionsPanel.OnChangeDeviceDateClicked += new EventHandler(actionsPanel1_OnChangeDeviceDateClicked);
        }

        private void actionsPanel1_OnChangeDeviceDateClicked(object sender, EventArgs e)
        {
            if (OnChangeDeviceDateClicked != null) OnChangeDeviceDateClicked(sender, e);
        }

        private void actionsPanel1_OnDeviceUpgradeClicked(object sender, EventArgs e)
        {
            if (OnDeviceUpgradeClicked != null) OnDeviceUpgradeClicked(sender, e);
        }

        private void actionsPanel1_OnUploadToScreenClicked(object sender, EventArgs e)
        {
            if (OnUploadToScreenClicked != null) OnUploadToScreenClicked(sender, e);
        }

        private void actionsPanel1_OnUploadPdfClicked(object sender, EventArgs e)
        {
            if (OnUploadPdfClicked != null) OnUploadPdfClicked(this, new EventArgs());
        }

        private void actionsPanel1_OnCustomiseDeviceClicked(object sender, EventArgs e)
        {
            if (OnCustomiseDeviceSettingsClicked != null) OnCustomiseDeviceSettingsClicked(this, new EventArgs());
        }


        private void actionsPanel1_OnUploadPrintPreviewClicked(object sender, EventArgs e)
        {
            if (OnUploadPrintPreviewClicked != null) OnUploadPrintPreviewClicked(this, new EventArgs());
        }

        #endregion

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Components

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel devicePanel;
        private System.Windows.Forms.Label deviceLabel;
        private System.Windows.Forms.Label serialNoLabel;
        private System.Windows.Forms.Label firmwareVersionLabel;
        private System.Windows.Forms.Label SSlashNLabel;
        private System.Windows.Forms.Label connectedLabel;
        private System.Windows.Forms.Label firmwareLabel;
        private System.Windows.Forms.Label blowsInDeviceLabel;
        private System.Windows.Forms.Label blowsCountInDeviceLabel;
        private LineControl horizontalLineControl1;
        private System.Windows.Forms.PictureBox devicePictureBox;
        private System.Windows.Forms.Panel deviceDataSubPanel;
        private LineControl lineControl2;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel deviceDataPanel;
        public ActionsPanel actionsPanel;
        private DeviceStatus deviceStatus;
        #endregion

        #region Class Events

        public event EventHandler OnUploadPrintPreviewClicked;

        public event EventHandler OnUploadPdfClicked;

        public event EventHandler OnUploadToScreenClicked;

        public event EventHandler OnCustomiseDeviceSettingsClicked;

        public event EventHandler OnDeviceUpgradeClicked;

        public event EventHandler OnChangeDeviceDateClicked;

        #endregion

        #region Class Members

        public void SetDeviceStatus(DeviceStatus status)
        {
            SetDeviceStatus(status, "");
        }

        public void SetDeviceStatus(DeviceStatus status, string errorMessage)
        {
            SetSerialNumber("-");
            SetFirmwareVersion("-");
            SetTestCount("-");
            toolTip.SetToolTip(connectedLabel, "");
            deviceStatus = status;
            SetDeviceStatusText();
            switch (deviceStatus)
            {
                case DeviceStatus.Connected:
                    actionsPanel.Enabled = true;
                    devicePictureBox.Image = MicroSpirometerApp.Properties.Resources.Micro1;
                    deviceDataSubPanel.Show();
                    break;
                case DeviceStatus.Checking:
                case DeviceStatus.NotConnected:
                case DeviceStatus.UnknownDevice:
                case DeviceStatus.CommsError:
                default:
                    actionsPanel.Enabled = false;
                    this.actionsPanel.upgradeDeviceFirmwarePanel.Visible = MicroSpirometerApp.Properties.Settings.Default.AllowDeviceUpgrade;
                    devicePictureBox.Image = MicroSpirometerApp.Properties.Resources.Micro1Disabled;
                    deviceDataSubPanel.Hide();
                    toolTip.SetToolTip(connectedLabel, errorMessage);
                    break;
            }
        }

        public void SetSerialNumber(string str)
        {
            serialNoLabel.Text = str;
        }

        public void SetFirmwareVersion(string str)
        {
            firmwareVersionLabel.Text = str;
        }

        public string GetFirmwareVersion()
        {
            return firmwareVersionLabel.Text;
        }

        public void SetTestCount(string count)
        {
            blowsCountInDeviceLabel.Text = count;
        }

        public void SetUploadToControlsEnabled(bool enable)
        {
            actionsPanel.SetUploadToControlsEnabled(enable);
        }

        public PatientUserInput GetPatientInputData()
        {
            return actionsPanel.GetPatientInputData();
        }

        public void ClearPatientData()
        {
            actionsPanel.ClearPatientData();
        }

        #endregion

        #region Class Members

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPanel));
            this.devicePanel = new System.Windows.Forms.Panel();
            this.deviceDataPanel = new System.Windows.Forms.Panel();
            this.connectedLabel = new System.Windows.Forms.Label();
            this.deviceDataSubPanel = new System.Windows.Forms.Panel();
            this.lineControl2 = new LineControl();
            this.SSlashNLabel = new System.Windows.Forms.Label();
            this.serialNoLabel = new System.Windows.Forms.Label();
            this.firmwareLabel = new System.Windows.Forms.Label();
            this.firmwareVersionLabel = new System.Windows.Forms.Label();
            this.blowsInDeviceLabel = new System.Windows.Forms.Label();
            this.blowsCountInDeviceLabel = new System.Windows.Forms.Label();
            this.devicePictureBox = new PictureBox();
            this.deviceLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.horizontalLineControl1 = new LineControl();
            this.actionsPanel = new MicroSpirometerApp.Controls.ActionsPanel();
            this.devicePanel.SuspendLayout();
            this.deviceDataPanel.SuspendLayout();
            this.deviceDataSubPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devicePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // devicePanel
            // 
            this.devicePanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.devicePanel.Controls.Add(this.deviceDataPanel);
            this.devicePanel.Controls.Add(this.devicePictureBox);
            this.devicePanel.Controls.Add(this.deviceLabel);
            this.devicePanel.Location = new System.Drawing.Point(46, 25);
            this.devicePanel.Name = "devicePanel";
            this.devicePanel.Size = new System.Drawing.Size(250, 380);
            this.devicePanel.TabIndex = 1;
            // 
            // deviceDataPanel
            // 
            this.deviceDataPanel.Controls.Add(this.connectedLabel);
            this.deviceDataPanel.Controls.Add(this.deviceDataSubPanel);
            this.deviceDataPanel.Location = new System.Drawing.Point(25, 282);
            this.deviceDataPanel.Name = "deviceDataPanel";
            this.deviceDataPanel.Size = new System.Drawing.Size(205, 80);
            this.deviceDataPanel.TabIndex = 24;
            // 
            // connectedLabel
            // 
            this.connectedLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.connectedLabel.BackColor = System.Drawing.Color.Transparent;
            this.connectedLabel.Location = new System.Drawing.Point(3, 2);
            this.connectedLabel.Name = "connectedLabel";
            this.connectedLabel.Size = new System.Drawing.Size(197, 14);
            this.connectedLabel.TabIndex = 0;
            this.connectedLabel.Text = "Not Connected";
            this.connectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // deviceDataSubPanel
            // 
            this.deviceDataSubPanel.Controls.Add(this.lineControl2);
            this.deviceDataSubPanel.Controls.Add(this.SSlashNLabel);
            this.deviceDataSubPanel.Controls.Add(this.serialNoLabel);
            this.deviceDataSubPanel.Controls.Add(this.firmwareLabel);
            this.deviceDataSubPanel.Controls.Add(this.firmwareVersionLabel);
            this.deviceDataSubPanel.Controls.Add(this.blowsInDeviceLabel);
            this.deviceDataSubPanel.Controls.Add(this.blowsCountInDeviceLabel);
            this.deviceDataSubPanel.Location = new System.Drawing.Point(3, 17);
            this.deviceDataSubPanel.Name = "deviceDataSubPanel";
            this.deviceDataSubPanel.Size = new System.Drawing.Size(201, 63);
            this.deviceDataSubPanel.TabIndex = 23;
            this.deviceDataSubPanel.Visible = false;
            // 
            // lineControl2
            // 
            this.lineControl2.ForeColor = System.Drawing.Color.DarkGray;
            this.lineControl2.Location = new System.Drawing.Point(3, 19);
            this.lineControl2.Name = "lineControl2";
            this.lineControl2.Size = new System.Drawing.Size(194, 1);
            this.lineControl2.TabIndex = 19;
            this.lineControl2.TabStop = false;
            // 
            // SSlashNLabel
            // 
            this.SSlashNLabel.Location = new System.Drawing.Point(3, 3);
            this.SSlashNLabel.Name = "SSlashNLabel";
            this.SSlashNLabel.Size = new System.Drawing.Size(28, 13);
            this.SSlashNLabel.TabIndex = 16;
            this.SSlashNLabel.Text = "S/N:";
            // 
            // serialNoLabel
            // 
            this.serialNoLabel.Location = new System.Drawing.Point(130, 3);
            this.serialNoLabel.Name = "serialNoLabel";
            this.serialNoLabel.Size = new System.Drawing.Size(67, 13);
            this.serialNoLabel.TabIndex = 17;
            this.serialNoLabel.Text = "xxxx";
            this.serialNoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // firmwareLabel
            // 
            this.firmwareLabel.Location = new System.Drawing.Point(3, 21);
            this.firmwareLabel.Name = "firmwareLabel";
            this.firmwareLabel.Size = new System.Drawing.Size(55, 13);
            this.firmwareLabel.TabIndex = 18;
            this.firmwareLabel.Text = "Firmware:";
            // 
            // firmwareVersionLabel
            // 
            this.firmwareVersionLabel.Location = new System.Drawing.Point(130, 21);
            this.firmwareVersionLabel.Name = "firmwareVersionLabel";
            this.firmwareVersionLabel.Size = new System.Drawing.Size(67, 13);
            this.firmwareVersionLabel.TabIndex = 19;
            this.firmwareVersionLabel.Text = "V x.xx";
            this.firmwareVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // blowsInDeviceLabel
            // 
            this.blowsInDeviceLabel.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::MicroSpirometerApp.Properties.Settings.Default, "AllowUploadToScreen", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.blowsInDeviceLabel.Location = new System.Drawing.Point(3, 39);
            this.blowsInDeviceLabel.Name = "blowsInDeviceLabel";
            this.blowsInDeviceLabel.Size = new System.Drawing.Size(55, 13);
            this.blowsInDeviceLabel.TabIndex = 18;
            this.blowsInDeviceLabel.Text = "Blows:";
            this.blowsInDeviceLabel.Visible = MicroSpirometerApp.Properties.Settings.Default.AllowUploadToScreen;
            // 
            // blowsCountInDeviceLabel
            // 
            this.blowsCountInDeviceLabel.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::MicroSpirometerApp.Properties.Settings.Default, "AllowUploadToScreen", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.blowsCountInDeviceLabel.Location = new System.Drawing.Point(130, 39);
            this.blowsCountInDeviceLabel.Name = "blowsCountInDeviceLabel";
            this.blowsCountInDeviceLabel.Size = new System.Drawing.Size(67, 13);
            this.blowsCountInDeviceLabel.TabIndex = 19;
            this.blowsCountInDeviceLabel.Text = "x";
            this.blowsCountInDeviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.blowsCountInDeviceLabel.Visible = MicroSpirometerApp.Properties.Settings.Default.AllowUploadToScreen;
            // 
            // devicePictureBox
            // 
            this.devicePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("devicePictureBox.Image")));
            this.devicePictureBox.Location = new System.Drawing.Point(76, 41);
            this.devicePictureBox.Name = "devicePictureBox";
            this.devicePictureBox.Size = new System.Drawing.Size(112, 225);
            this.devicePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.devicePictureBox.TabIndex = 21;
            this.devicePictureBox.TabStop = false;
            // 
            // deviceLabel
            // 
            this.deviceLabel.AutoSize = true;
            this.deviceLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.deviceLabel.Location = new System.Drawing.Point(18, 8);
            this.deviceLabel.Name = "deviceLabel";
            this.deviceLabel.Size = new System.Drawing.Size(63, 19);
            this.deviceLabel.TabIndex = 20;
            this.deviceLabel.Text = "Device";
            // 
            // horizontalLineControl1
            // 
            this.horizontalLineControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.horizontalLineControl1.ForeColor = System.Drawing.Color.DarkGray;
            this.horizontalLineControl1.Location = new System.Drawing.Point(321, 25);
            this.horizontalLineControl1.Name = "horizontalLineControl1";
            this.horizontalLineControl1.Size = new System.Drawing.Size(1, 380);
            this.horizontalLineControl1.TabIndex = 21;
            this.horizontalLineControl1.TabStop = false;
            // 
            // actionsPanel
            // 
            this.actionsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.actionsPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.actionsPanel.Location = new System.Drawing.Point(346, 25);
            this.actionsPanel.Name = "actionsPanel";
            this.actionsPanel.Size = new System.Drawing.Size(428, 459);
            this.actionsPanel.TabIndex = 0;
            // 
            // MainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.actionsPanel);
            this.Controls.Add(this.devicePanel);
            this.Controls.Add(this.horizontalLineControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MainPanel";
            this.Size = new System.Drawing.Size(792, 487);
            this.Load += new System.EventHandler(this.MainPanel_Load);
            this.devicePanel.ResumeLayout(false);
            this.devicePanel.PerformLayout();
            this.deviceDataPanel.ResumeLayout(false);
            this.deviceDataSubPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.devicePictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private void SetDeviceStatusText()
        {
            switch (deviceStatus)
            {
                case DeviceStatus.Connected:
                    connectedLabel.Text = MicroSpirometerApp.Properties.Resources.DEVICE_DETECTED;
                    break;
                case DeviceStatus.Checking:
                    connectedLabel.Text = MicroSpirometerApp.Properties.Resources.CHECKING_DEVICE;
                    break;
                case DeviceStatus.NotConnected:
                    connectedLabel.Text = MicroSpirometerApp.Properties.Resources.NO_DEVICE_DETECTED;
                    break;
                case DeviceStatus.UnknownDevice:
                    connectedLabel.Text = MicroSpirometerApp.Properties.Resources.UNKNOWN_DEVICE_DETECTED;
                    break;
                case DeviceStatus.CommsError:
                default:
                    connectedLabel.Text = MicroSpirometerApp.Properties.Resources.DEVICE_COMMS_ERROR;
                    break;
            }
        }

        #endregion

        #region Localization

        public void Localize()
        {
            deviceLabel.Text = MicroSpirometerApp.Properties.Resources.DEVICE;
            actionsPanel.Localize();
            SetDeviceStatusText();
        }

        #endregion
    }
}
