/*
 * Walks the user through a firmware upgrade in three steps on panels stacked at the same spot,
 * switching steps with BringToFront. Next passes the chosen path to a FirmwareUpgradeFileReader,
 * and the progress bar follows its progress. When that read finishes cleanly, the file is opened
 * and given to a FirmwareUpgradeWorker, which reuses the same bar. A clean finish of that worker
 * sets DeviceProgrammed, keeps the worker's serial number and shows the complete panel. The Cancel
 * button checks which worker is busy to decide what it does, and it becomes Finish at the end.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;


namespace ZalraLia
{
	/// <summary>
	/// Wizard form that upgrades the device firmware.
	/// </summary>
	public class ProgramDeviceFirmwareForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Created anew on each Next press; CancelButton_Click checks its IsBusy to decide whether
		/// to cancel the file read.
		/// </summary>
		private FirmwareUpgradeFileReader fileReader;
		
        internal Panel Panel1;
        private PictureBox pictureBox5;
        private HelpProvider helpProvider;
        internal Label txtId;
        internal Label Label14;
        internal Label Label13;
        private Label label6;
        private Label lblStatus;
        private Label label7;
        private Button btnBrowse;
        private TextBox fileLocationTextBox;
        private Label label4;
        private Panel welcomePanel;
        private Label label17;
        private Label label1;
        private Label label8;
        private Label label2;
        private Panel CompletePanel;
        private ProgressBar progressBar1;
        private Button NextButton;
        private Panel panel3;
        private PictureBox picLine;
        private Button cancelButton;
        private Label label3;
        private Panel ProgrammingPanel;

        /// <summary>
        /// Replaced on every upgrade attempt, including each Retry; UpgradeComplete reads the
        /// serial number from it and CancelButton_Click checks whether it is busy.
        /// </summary>
        private FirmwareUpgradeWorker upgradeDeviceWorker;
        /// <summary>
        /// Supplies the status text, the comms error caption and the file dialog filter by key.
        /// </summary>
        private ResourceManager resManager = MicroSpirometerApp.Properties.Resources.ResourceManager;

		public ProgramDeviceFirmwareForm()
		{
			InitializeComponent();
		}
 
		/// <summary>
		/// The welcome, programming and complete panels share one location, so this makes the first
		/// step visible whatever the add order.
		/// </summary>
		private void ProgramDeviceFirmwareForm_Load(object sender, System.EventArgs e)
		{
            welcomePanel.BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer

        private void InitializeComponent()
        {
            this.Panel1 = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.txtId = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.fileLocationTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.welcomePanel = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CompletePanel = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.NextButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.picLine = new System.Windows.Forms.PictureBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ProgrammingPanel = new System.Windows.Forms.Panel();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.welcomePanel.SuspendLayout();
            this.CompletePanel.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).BeginInit();
            this.ProgrammingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.Color.White;
            this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel1.Controls.Add(this.pictureBox5);
            this.Panel1.Controls.Add(this.txtId);
            this.Panel1.Controls.Add(this.Label14);
            this.Panel1.Controls.Add(this.Label13);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.helpProvider.SetShowHelp(this.Panel1, true);
            this.Panel1.Size = new System.Drawing.Size(510, 58);
            this.Panel1.TabIndex = 105;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = MicroSpirometerApp.Properties.Resources.Micro1;
            this.pictureBox5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox5.Location = new System.Drawing.Point(38, 11);
            this.pictureBox5.Name = "pictureBox5";
            this.helpProvider.SetShowHelp(this.pictureBox5, true);
            this.pictureBox5.Size = new System.Drawing.Size(18, 32);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 97;
            this.pictureBox5.TabStop = false;
            // 
            // txtId
            // 
            this.txtId.AutoSize = true;
            this.txtId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtId.Location = new System.Drawing.Point(83, 32);
            this.txtId.Name = "txtId";
            this.helpProvider.SetShowHelp(this.txtId, true);
            this.txtId.Size = new System.Drawing.Size(0, 13);
            this.txtId.TabIndex = 96;
            // 
            // Label14
            // 
            this.Label14.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(57, 12);
            this.Label14.Name = "Label14";
            this.helpProvider.SetShowHelp(this.Label14, true);
            this.Label14.Size = new System.Drawing.Size(222, 20);
            this.Label14.TabIndex = 94;
            this.Label14.Text = "Upgrade Device Firmware";
            // 
            // Label13
            // 
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(58, 32);
            this.Label13.Name = "Label13";
            this.helpProvider.SetShowHelp(this.Label13, true);
            this.Label13.Size = new System.Drawing.Size(441, 13);
            this.Label13.TabIndex = 92;
            this.Label13.Text = "This form allows the user to upgrade the Universal Firmware Device firmware";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(25, 17);
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, true);
            this.label6.Size = new System.Drawing.Size(379, 13);
            this.label6.TabIndex = 78;
            this.label6.Text = "This wizard allows the user to upgrade the Universal Firmware Device firmware.";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStatus.Location = new System.Drawing.Point(25, 65);
            this.lblStatus.Name = "lblStatus";
            this.helpProvider.SetShowHelp(this.lblStatus, true);
            this.lblStatus.Size = new System.Drawing.Size(245, 13);
            this.lblStatus.TabIndex = 13;
            this.lblStatus.Text = "Upgrading the Universal Firmware Device firmware";
            // 
            // label7
            // 
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(25, 175);
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, true);
            this.label7.Size = new System.Drawing.Size(466, 31);
            this.label7.TabIndex = 79;
            this.label7.Text = "2. The device must be put in to Universal Firmware Device mode.";
            // 
            // btnBrowse
            // 
            this.btnBrowse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBrowse.Location = new System.Drawing.Point(378, 144);
            this.btnBrowse.Name = "btnBrowse";
            this.helpProvider.SetShowHelp(this.btnBrowse, true);
            this.btnBrowse.Size = new System.Drawing.Size(113, 23);
            this.btnBrowse.TabIndex = 77;
            this.btnBrowse.Text = "&Select File";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // fileLocationTextBox
            // 
            this.fileLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fileLocationTextBox.Location = new System.Drawing.Point(115, 74);
            this.fileLocationTextBox.MaxLength = 255;
            this.fileLocationTextBox.Multiline = true;
            this.fileLocationTextBox.Name = "fileLocationTextBox";
            this.fileLocationTextBox.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.fileLocationTextBox, true);
            this.fileLocationTextBox.Size = new System.Drawing.Size(376, 64);
            this.fileLocationTextBox.TabIndex = 76;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(25, 24);
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, true);
            this.label4.Size = new System.Drawing.Size(319, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Your Universal Firmware Device has been successfully upgraded. ";
            // 
            // welcomePanel
            // 
            this.welcomePanel.Controls.Add(this.label7);
            this.welcomePanel.Controls.Add(this.label6);
            this.welcomePanel.Controls.Add(this.btnBrowse);
            this.welcomePanel.Controls.Add(this.fileLocationTextBox);
            this.welcomePanel.Controls.Add(this.label17);
            this.welcomePanel.Controls.Add(this.label1);
            this.welcomePanel.Controls.Add(this.label8);
            this.welcomePanel.Location = new System.Drawing.Point(-1, 58);
            this.welcomePanel.Name = "welcomePanel";
            this.helpProvider.SetShowHelp(this.welcomePanel, true);
            this.welcomePanel.Size = new System.Drawing.Size(512, 259);
            this.welcomePanel.TabIndex = 108;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.Location = new System.Drawing.Point(39, 74);
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, true);
            this.label17.Size = new System.Drawing.Size(70, 13);
            this.label17.TabIndex = 75;
            this.label17.Text = "File Location:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(22, 47);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, true);
            this.label1.Size = new System.Drawing.Size(227, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "1. Please select an upgrade file and press next";
            // 
            // label8
            // 
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(25, 215);
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, true);
            this.label8.Size = new System.Drawing.Size(466, 31);
            this.label8.TabIndex = 80;
            this.label8.Text = "3. Press Next to continue";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(25, 67);
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, true);
            this.label2.Size = new System.Drawing.Size(408, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "To start using the new device firmware please switch the unit OFF and then back ON";
            // 
            // CompletePanel
            // 
            this.CompletePanel.Controls.Add(this.label2);
            this.CompletePanel.Controls.Add(this.label4);
            this.CompletePanel.Location = new System.Drawing.Point(-1, 58);
            this.CompletePanel.Name = "CompletePanel";
            this.helpProvider.SetShowHelp(this.CompletePanel, true);
            this.CompletePanel.Size = new System.Drawing.Size(512, 259);
            this.CompletePanel.TabIndex = 109;
            // 
            // progressBar1
            // 
            this.progressBar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progressBar1.Location = new System.Drawing.Point(115, 112);
            this.progressBar1.Name = "progressBar1";
            this.helpProvider.SetShowHelp(this.progressBar1, true);
            this.progressBar1.Size = new System.Drawing.Size(286, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // NextButton
            // 
            this.NextButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NextButton.Location = new System.Drawing.Point(344, 8);
            this.NextButton.Name = "NextButton";
            this.helpProvider.SetShowHelp(this.NextButton, true);
            this.NextButton.Size = new System.Drawing.Size(75, 23);
            this.NextButton.TabIndex = 99;
            this.NextButton.Text = "&Next";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.picLine);
            this.panel3.Controls.Add(this.cancelButton);
            this.panel3.Controls.Add(this.NextButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 321);
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, true);
            this.panel3.Size = new System.Drawing.Size(510, 43);
            this.panel3.TabIndex = 106;
            // 
            // picLine
            // 
            this.picLine.BackColor = System.Drawing.Color.Black;
            this.picLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picLine.Location = new System.Drawing.Point(10, 0);
            this.picLine.Name = "picLine";
            this.helpProvider.SetShowHelp(this.picLine, true);
            this.picLine.Size = new System.Drawing.Size(490, 1);
            this.picLine.TabIndex = 103;
            this.picLine.TabStop = false;
            // 
            // cancelButton
            // 
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(425, 8);
            this.cancelButton.Name = "cancelButton";
            this.helpProvider.SetShowHelp(this.cancelButton, true);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 101;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(25, 39);
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, true);
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Please wait...";
            // 
            // ProgrammingPanel
            // 
            this.ProgrammingPanel.Controls.Add(this.lblStatus);
            this.ProgrammingPanel.Controls.Add(this.label3);
            this.ProgrammingPanel.Controls.Add(this.progressBar1);
            this.ProgrammingPanel.Location = new System.Drawing.Point(-1, 61);
            this.ProgrammingPanel.Name = "ProgrammingPanel";
            this.helpProvider.SetShowHelp(this.ProgrammingPanel, true);
            this.ProgrammingPanel.Size = new System.Drawing.Size(512, 256);
            this.ProgrammingPanel.TabIndex = 107;
            // 
            // ProgramDeviceFirmwareForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 364);
            this.ControlBox = false;
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.ProgrammingPanel);
            this.Controls.Add(this.welcomePanel);
            this.Controls.Add(this.CompletePanel);
            this.Name = "ProgramDeviceFirmwareForm";
            this.ShowInTaskbar = false;
            this.Text = "Upgrade Device Firmware";
            this.Load += new System.EventHandler(this.ProgramDeviceFirmwareForm_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.welcomePanel.ResumeLayout(false);
            this.welcomePanel.PerformLayout();
            this.CompletePanel.ResumeLayout(false);
            this.CompletePanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).EndInit();
            this.ProgrammingPanel.ResumeLayout(false);
            this.ProgrammingPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set only in UpgradeComplete; stays false after an error or a cancel, and decides whether
        /// Finish returns OK.
        /// </summary>
        private bool deviceProgrammed = false;
        /// <summary>
        /// Stays null until an upgrade completes.
        /// </summary>
        private string deviceSerialNumber;
       
        /// <summary>
        /// Device was programmed
        /// </summary>
        public bool DeviceProgrammed
        {
            get
            {
                return deviceProgrammed;
            }
        }

        /// <summary>
        /// This is the serial number of the unit.    For backwards compatability
        /// we keep it as a string.
        /// </summary>
        public string DeviceSerialNumber
        {
            get
            {
                return deviceSerialNumber;
            }
        }
        #endregion

        /// <summary>
        /// Disables Next so a second read cannot start while this one runs. Only exceptions raised
        /// while creating or starting the reader reach the catch.
        /// </summary>
        private void StartFileReader()
        {
            this.ProgrammingPanel.BringToFront();

            NextButton.Enabled = false;
            this.lblStatus.Text = resManager.GetString("STATUS_UPGRADE_PROCESSING");
            progressBar1.Value = 0;

            try
            {
                this.fileReader = new FirmwareUpgradeFileReader();
                this.fileReader.WorkerSupportsCancellation = true;
                this.fileReader.ProgressChanged += new ProgressChangedEventHandler(this.fileReader_ProgressChanged);
                this.fileReader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.fileReader_RunWorkerCompleted);

                this.fileReader.ReadFile(fileLocationTextBox.Text);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Error");
            }     
        }

        /// <summary>
        /// Error is checked before Cancelled, so a failed read shows the message even if it was
        /// also cancelled; only a clean finish moves on to programming the device.
        /// </summary>
        private void fileReader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show("Error");
                return;
            }
            if (e.Cancelled)
            {
                this.Hide();
                return;
            }
            StartDeviceUpgrade();
        }

        private void fileReader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage goes straight into the bar, which keeps its default 0 to 100 range.
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Called after a clean file read and again on each Retry, opening the file and building a
        /// fresh worker each time.
        /// </summary>
        private void StartDeviceUpgrade()
        {
            this.ProgrammingPanel.BringToFront();

            NextButton.Enabled = false;
			this.lblStatus.Text = this.lblStatus.Text="Upgrading the Universal Firmware Device";
            progressBar1.Value = 0;

            FileStream file  = File.Open(fileLocationTextBox.Text, System.IO.FileMode.Open);
            this.upgradeDeviceWorker = new FirmwareUpgradeWorker(file);
            this.upgradeDeviceWorker.WorkerSupportsCancellation = true;
            this.upgradeDeviceWorker.ProgressChanged += new ProgressChangedEventHandler(this.upgrade_ProgressChanged);
            this.upgradeDeviceWorker.AllWorkCompleted += new 
                RunWorkerCompletedEventHandler(this.upgradeWorker_RunWorkerCompleted);

            // Completion arrives through AllWorkCompleted, handled by
            // upgradeWorker_RunWorkerCompleted.
            this.upgradeDeviceWorker.Start();
        }

        private void upgrade_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// With an error, both branches offer Retry or Cancel: Retry restarts the upgrade from the
        /// file, and Cancel closes the form. A cancel without an error closes the form; only a
        /// clean finish reaches UpgradeComplete.
        /// </summary>
        private void upgradeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (!e.Cancelled)
                {
                    // The assignment inside the call sets the status label and supplies the same
                    // string as the dialog caption.
                    if (System.Windows.Forms.MessageBox.Show(e.Error.Message, this.lblStatus.Text = resManager.GetString("ERR_COMMS"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop)
                        == DialogResult.Retry)
                    {
                        StartDeviceUpgrade();
                        return;
                    }
                    else
                        this.Close();
                }
                else if (System.Windows.Forms.DialogResult.Retry ==
                    System.Windows.Forms.MessageBox.Show("Comms Error" + Environment.NewLine + e.Error.Message,
                    resManager.GetString("ERR_COMMS"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop))
                {
                    StartDeviceUpgrade();
                    return;
                }

                // Reached when the user answers Cancel in the error prompt.
                this.Close();
                return;
            }
            else if (e.Cancelled)
            {
                Close();
                return;
            }

            this.UpgradeComplete();
        }

        /// <summary>
        /// Renames Cancel to Finish, so the next click finds no busy worker and takes the
        /// OK-and-hide path in CancelButton_Click.
        /// </summary>
        private void UpgradeComplete()
        {
            deviceProgrammed = true;
            this.deviceSerialNumber = this.upgradeDeviceWorker.DeviceSerialNumber;
           
            this.cancelButton.Text = "Finish";
            this.NextButton.Enabled = false; 
            this.cancelButton.Enabled = true;
            this.CompletePanel.BringToFront();
        }

        private void NextButton_Click(object sender, System.EventArgs e)
        {
            // An empty path shows a prompt and does not start the read.
            if (this.fileLocationTextBox.Text.Length > 0)
            {
                StartFileReader();
                return;
            }

            System.Windows.Forms.MessageBox.Show("Select an upgrade file");
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Set first, so every path below ends with Cancel unless the device-programmed branch
            // changes it to OK.
            this.DialogResult = DialogResult.Cancel;

            // Cancelling a running upgrade needs a Yes first; a running file read is cancelled
            // without asking.
            if (this.upgradeDeviceWorker != null && this.upgradeDeviceWorker.IsBusy)
            {
                if(System.Windows.Forms.MessageBox.Show("Warning!! Cancelling the device upgrade that is in progress could corrupt your device. Are you sure you want to cancel?", 
                    "Cancel Upgrade",System.Windows.Forms.MessageBoxButtons.YesNo ) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.upgradeDeviceWorker.CancelAsync();
                }
            }
            else if (this.fileReader != null && this.fileReader.IsBusy)
            {
                this.fileReader.CancelAsync();
            }
            else
            {
                if (this.deviceProgrammed)
                {
                    DialogResult = DialogResult.OK;
                }

                this.Hide();
            }
        }

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = this.resManager.GetString("UPGRADEFILETYPE");
            // FilterIndex is 1-based, so 2 picks the second description and pattern pair in the
            // resource filter string.
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            // Closing the dialog without a choice keeps the previous path.
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.fileLocationTextBox.Text = openFileDialog1.FileName;
        }
    }
}
