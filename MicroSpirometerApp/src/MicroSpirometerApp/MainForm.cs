using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using MicroSpirometer ;
using MicroSpirometer.Region;
using MicroSpirometer.Settings ;

using FenvoRo.Spirometry;
using FenvoRo.Common.Examinations;
using FenvoRo.WindowsForms;
using FenvoRo.WindowsForms.Forms;
using FenvoRo.WindowsForms.General;
using FenvoRo.WindowsForms.Security;
using FenvoRo.WindowsForms.ErrorReporting;

using ZalraLia ;

using MicroSpirometerApp;
using MicroSpirometerApp.Controls;
using MicroSpirometerApp.Printing;

namespace MicroSpirometerApp
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form , ILocalizable
	{
		private System.Windows.Forms.Panel topPanel;
		private System.Windows.Forms.Panel mainFramePanel;
		private System.Windows.Forms.Panel bottomPanel;
		private System.Windows.Forms.Button closeButton;
		private UsbDeviceDetector usbDeviceDetector;
		private System.Windows.Forms.Label appNameLabel;
		private System.Windows.Forms.PictureBox pictureBox2;

		/// <summary>
		/// Firmware text taken from the last successful device check. It is reset to "" when the
		/// reply has no "MICRO I" marker.
		/// </summary>
		public static string firmwareVersion="";
		private System.Windows.Forms.Panel startupPanel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private LineControl lineControl1;
		private System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripDropDownButton helpToolStripDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem helpAboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton swSettingsToolStripDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem swSettingsPrintToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton optionsToolStripButton;
		private System.Windows.Forms.NotifyIcon notifyIcon1;

		/// <summary>
		/// Kind of upload in progress, which upl_AllWorkCompleted switches on. The values are 0 for
		/// on screen, 1 for print preview, 2 for PDF, and 127 for the automatic upload after a
		/// device check.
		/// </summary>
		int uploadType;

		/// <summary>
		/// Language read from the saved settings at construction. It is passed to the language
		/// button once startup finishes.
		/// </summary>
		LanguageType language;
		/// <summary>
		/// Culture built for the current language. The startup worker also copies it onto its own
		/// thread.
		/// </summary>
		System.Globalization.CultureInfo culture;
		private MicroSpirometerApp.Controls.MainPanel mainPanel;
		private LineControl lineControl2;
		private MicroSpirometerApp.Controls.LanguageToolStripDropDownButton languageToolStripDropDownButton;
		private MicroSpirometerApp.Controls.ResultsPanel resultsPanel;
		private System.Windows.Forms.Label statusLabel;

		public MainForm()
		{
			InitializeComponent();

			WindowState = FormWindowState.Minimized;

			mainFramePanel.Hide();
			startupPanel.Show();
			// startupPanel fills the form from here on, so the later busy-overlay calls only need
			// to show it and bring it to the front.
			startupPanel.Dock = DockStyle.Fill;
			startupPanel.BringToFront();

			string lang = Properties.Settings.Default.Language;
			// Enum.Parse throws if the saved setting is not a LanguageType name, and the form is
			// then never constructed.
			language = (LanguageType) Enum.Parse(typeof(LanguageType), lang);
			SetApplicationLanguage(language);

			// The panels are built only in the completed handler. That handler runs back on the UI
			// thread after the two-second DoWork, while the busy panel is on screen.
			BackgroundWorker StartupWorker = new BackgroundWorker();
			StartupWorker.DoWork += new DoWorkEventHandler(startupWorker_DoWork);
			StartupWorker.RunWorkerCompleted+= new RunWorkerCompletedEventHandler(startupWorker_RunWorkerCompleted);
			StartupWorker.RunWorkerAsync();		
		}
		
		private void languageToolStripDropDownButton_OnLanguageChanged(object sender, EventArgs e)
		{
			// Applies the newly picked culture right away and saves it, so the next start uses it
			// as well.
			SetApplicationLanguage(this.languageToolStripDropDownButton.Language);
			Properties.Settings.Default.Language = languageToolStripDropDownButton.Language.ToString();
			Properties.Settings.Default.Save();
		}
		
		
		private void SetApplicationLanguage(LanguageType language)
		{
			LanguageNameProvider provider = new LanguageNameProvider();
			this.culture = provider.CreateCulture(language);
			// UI resource lookups on this thread follow CurrentUICulture. Localize must therefore
			// run after the culture is set, or labels keep the old language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
			Localize();		
		}
		
		private void startupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Built here, on the UI thread that owns the form: controls made on the startup
			// worker's thread race it, and a drop-down made there does not open.
			this.CreateAndAddMainPanel();
			this.CreateAndAddResultsPanel();
			this.CreateAndAddLanguageButton(this.language);
			// Order matters: USB handlers and StartDeviceQuery call mainPanel, so they may only
			// run after CreateAndAddMainPanel has created it.
			this.Hide();			
			mainToolStrip.Show();
			mainFramePanel.Dock = DockStyle.Fill;
			mainFramePanel.Visible=true;
			mainFramePanel.BringToFront();
			mainFramePanel.Focus();
			startupPanel.Hide();
			this.mainToolStrip.Renderer = new MyToolStripRenderer();
			this.languageToolStripDropDownButton.Visible = true;
			usbDeviceDetector.OnDeviceAttached+= new EventHandler(usbDeviceDetector_OnDeviceAttached);
			usbDeviceDetector.OnDeviceRemoved+= new EventHandler(usbDeviceDetector_OnDeviceRemoved);
			// Monitoring starts only once all panels exist, so an attach or remove event cannot
			// reach a null mainPanel.
			usbDeviceDetector.StartMonitoring();
			StartDeviceQuery();
		}

		private void usbDeviceDetector_OnDeviceRemoved(object sender, EventArgs e)
		{
			// A removal does not always mean the spirometer left. The status changes only if the
			// detector no longer reports a connected device.
			if (!usbDeviceDetector.IsConnected())
				mainPanel.SetDeviceStatus(DeviceStatus.NotConnected);
		}

		private void usbDeviceDetector_OnDeviceAttached(object sender, EventArgs e)
		{
			// Every attach starts a new check, which replaces the deviceCheckWorker field.
			StartDeviceQuery();
		}

		/// <summary>
		/// Most recent device check. Its serial number and firmware info are later stamped onto
		/// printed and PDF reports.
		/// </summary>
		DeviceCheckWorker deviceCheckWorker;
		private void deviceCheckWorker_AllWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The check that finished, which a newer check may have replaced in the field.
			DeviceCheckWorker deviceCheckWorker = (DeviceCheckWorker)sender;
			if(e.Error != null)
			{
				// The worker signals an absent or unready device with this exact message text. Any
				// other error text is shown to the user as a comms error.
				if(e.Error.Message == "cmsDeviceNotReady")	//Device not connected or not ready
				{					
					mainPanel.SetDeviceStatus(DeviceStatus.NotConnected);
				}
				else
				{
					mainPanel.SetDeviceStatus(DeviceStatus.CommsError, e.Error.Message);
				}
				return;
			}

			if(deviceCheckWorker.DeviceFirmwareInfo.Contains("MICRO I"))
			{
				int i= -1;
				mainPanel.SetDeviceStatus(DeviceStatus.Connected);
				mainPanel.SetSerialNumber(deviceCheckWorker.DeviceSerialNumber);
				
				if(!string.IsNullOrEmpty(deviceCheckWorker.DeviceFirmwareInfo))
				{
					i = deviceCheckWorker.DeviceFirmwareInfo.IndexOf("MICRO I");
				}

				if(i== -1)
				{
					mainPanel.SetFirmwareVersion("");
					firmwareVersion="";
				}
				else
				{
					// "MICRO I" is 7 characters long, so i+7 starts just after the marker. For
					// example, "MICRO I V2.1\0\0" becomes " V2.1\0\0", then " V2.1" once the
					// trailing NULs are removed, then "V2.1" after Trim.
					firmwareVersion = deviceCheckWorker.DeviceFirmwareInfo.Substring(i+7).TrimEnd(new char[] {'\0'}).Trim();
					mainPanel.SetFirmwareVersion(firmwareVersion);
				}

				// The automatic upload (type 127) only loads test data to enable the upload
				// buttons. The window is then shown, restored and activated, lifting it out of the
				// tray.
				StartUpload(127);
				base.Show();
				WindowState = FormWindowState.Normal ;
				this.Activate();
			}
			else
			{
				// A device answered but its firmware info lacks the marker, so it is treated as
				// some other device.
				mainPanel.SetDeviceStatus(DeviceStatus.UnknownDevice);
			}
		}

		private void startupWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// This worker thread gets the chosen UI culture explicitly, so resources read here
			// come out in the selected language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = this.culture;
			// Keeps the startup panel visible for two seconds before the completed handler builds
			// the main UI.
			System.Threading.Thread.Sleep(2000);
		}

		private void CreateAndAddResultsPanel()
		{
			// The results panel also fills mainFramePanel. Only the on-screen upload (type 0)
			// hands it data, at the end of upl_AllWorkCompleted.
			this.resultsPanel = new ResultsPanel();
			this.mainFramePanel.Controls.Add(this.resultsPanel);
			this.resultsPanel.Dock = DockStyle.Fill;
			this.resultsPanel.Location = new System.Drawing.Point(0, 0);
			this.resultsPanel.Name = "mainPanel";
			this.resultsPanel.Size = new System.Drawing.Size(792, 440);
			this.resultsPanel.TabIndex = 99;
			this.resultsPanel.TabStop = false;
		}

		private void CreateAndAddMainPanel()
		{
			this.mainPanel = new MicroSpirometerApp.Controls.MainPanel();
			this.mainFramePanel.Controls.Add(this.mainPanel);
			this.mainPanel.Dock = DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(792, 440);
			this.mainPanel.TabIndex = 0;
			this.mainFramePanel.Focus();

			// These events drive every device action: the three uploads, the settings and date
			// round trips, and the firmware upgrade.
			mainPanel.OnUploadPrintPreviewClicked+= new EventHandler( mainPanel_OnUploadPrintPreviewClicked);
			mainPanel.OnUploadPdfClicked+= new EventHandler( mainPanel_OnUploadPdfClicked);
			mainPanel.OnCustomiseDeviceSettingsClicked+= new EventHandler( mainPanel_OnCustomiseDeviceSettingsClicked);
			mainPanel.OnUploadToScreenClicked+= new EventHandler( mainPanel_OnUploadToScreenClicked);
			mainPanel.OnChangeDeviceDateClicked+= new EventHandler(mainPanel_OnChangeDeviceDateClicked);
			mainPanel.OnDeviceUpgradeClicked+= new EventHandler(mainPanel_OnDeviceUpgradeClicked);
		}

		private void mainPanel_OnDeviceUpgradeClicked(object sender, EventArgs e)
		{
			// Monitoring is paused while the firmware dialog runs, so attach and remove events
			// during programming do not start device checks.
			this.usbDeviceDetector.PauseMonitoring();
			ProgramDeviceFirmwareForm form = new ProgramDeviceFirmwareForm();
			form.ShowDialog();
			this.usbDeviceDetector.ResumeMonitoring();
			// check if the device is still connected
			if(!this.usbDeviceDetector.IsConnected())
				this.mainPanel.SetDeviceStatus(DeviceStatus.NotConnected);
		}

		private void mainPanel_OnChangeDeviceDateClicked(object sender, EventArgs e)
		{
			this.RunGetDateSettingsWorker();
		}

		private void mainPanel_OnCustomiseDeviceSettingsClicked(object sender, EventArgs e)
		{
			this.RunGetSettingsWorker();
		}
		
		private void RunGetSettingsWorker()
		{
			// A new worker is made on every run, so a Retry starts from a clean worker. The
			// handler reads getSettingsWkr, the field that points at the latest worker.
			getSettingsWkr = new DeviceGetSettingsWorker();
			getSettingsWkr.AllWorkCompleted += new RunWorkerCompletedEventHandler(getSettingsWkr_AllWorkCompleted);
			ShowBusyPanel(Properties.Resources.RETRIEVING_SETTINGS);
			try
			{
				// If Start itself throws, the exception is reported and logged, and
				// AllWorkCompleted is never raised for this run.
				getSettingsWkr.Start();
			}
			catch (Exception ex)
			{
				ExceptionReporter.ReportAndLogException(ex);
			}	
        }

        private void RunSetSettingsWorker(MicroISettings settings)
		{
			setSettingsWkr = new DeviceSetSettingsWorker();
			setSettingsWkr.Settings = settings;
			setSettingsWkr.AllWorkCompleted += new RunWorkerCompletedEventHandler(setSettingsWkr_AllWorkCompleted);
			ShowBusyPanel(Properties.Resources.APPLYING_SETTINGS);
			try
			{
				setSettingsWkr.Start();
			}
			catch (Exception ex)
			{
				ExceptionReporter.ReportAndLogException(ex);
			}	
        }

        DeviceGetSettingsWorker getSettingsWkr;
		void getSettingsWkr_AllWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
  			// The overlay is hidden first, so the error box or options dialog appears over the
  			// main panel rather than the busy screen.
  			HideBusyPanel();
            if (e.Error != null)
            {
                if (ShowCommsErrorMessage(e.Error.Message) == DialogResult.Retry)
                {
                    RunGetSettingsWorker();
                }
                return;
            }

            // The options form receives the firmware version shown in mainPanel along with the
            // settings read from the device. Only OK sends the edited settings back through a set
            // worker.
            OptionsForm form = new OptionsForm(this.mainPanel.GetFirmwareVersion());
            form.Settings = getSettingsWkr.Settings;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                RunSetSettingsWorker(form.Settings);
            }

            
        }

		DialogResult ShowCommsErrorMessage(string error)
		{
			// The message shows the localized "try again" text, a blank line, the details heading,
			// then the raw error text on its own line.
			string errorMessage =Properties.Resources.COMMS_ERROR_TRY_AGAIN + Environment.NewLine + Environment.NewLine
			                                                                                                                                   + Properties.Resources.ERROR_DETAILS + Environment.NewLine + error;
			return MessageBox.Show(errorMessage, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

		}
		
		DeviceSetSettingsWorker setSettingsWkr;
		void setSettingsWkr_AllWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.HideBusyPanel();

			if (e.Error != null)
			{
				if (ShowCommsErrorMessage(e.Error.Message) == DialogResult.Retry)
				{
					// Retry runs the set again with getSettingsWkr.Settings, the object that was
					// handed to the options form.
					RunSetSettingsWorker(getSettingsWkr.Settings);
				}
				return;
			}
		}

		private void mainPanel_OnUploadPrintPreviewClicked(object sender, EventArgs e)
		{
			StartUpload(1);
		}

		private void mainPanel_OnUploadPdfClicked(object sender, EventArgs e)
		{
			StartUpload(2);
		}

		private void mainPanel_OnUploadToScreenClicked(object sender, EventArgs e)
		{
			StartUpload(0);
		}

		DeviceUploadWorker uploadWorker;
		private void StartUpload(int uploadType)
		{
			// Stored in a field because the completion handler has no other way to know which
			// upload this was.
			this.uploadType=uploadType;
			uploadWorker = new DeviceUploadWorker();
			uploadWorker.AllWorkCompleted+= new RunWorkerCompletedEventHandler(upl_AllWorkCompleted);
			ShowBusyPanel(Properties.Resources.UPLOADING);
			try
			{
				uploadWorker.Start();
			}
			catch (Exception ex)
			{
				ExceptionReporter.ReportAndLogException(ex);
			}						
		}
		
		private void CreateAndAddLanguageButton(LanguageType language)
		{
			// The button is inserted at index 0 of mainToolStrip and stays hidden until the
			// startup completion handler makes it visible.
			this.languageToolStripDropDownButton = new LanguageToolStripDropDownButton();
			this.languageToolStripDropDownButton.Alignment = ToolStripItemAlignment.Right;
			this.languageToolStripDropDownButton.AutoSize = true;
			this.languageToolStripDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.languageToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.languageToolStripDropDownButton.Language = MicroSpirometer.Region.LanguageType.English;
			this.languageToolStripDropDownButton.Name = "languageToolStripDropDownButton";
			this.languageToolStripDropDownButton.Size = new System.Drawing.Size(100, 20);
			this.languageToolStripDropDownButton.Padding = new Padding(5, 0, 5, 0);
			// This assignment sets the language the button shows. It overwrites the English value
			// set a few lines earlier.
			this.languageToolStripDropDownButton.Language = language;
			this.languageToolStripDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.languageToolStripDropDownButton.OnLanguageChanged+= new EventHandler(languageToolStripDropDownButton_OnLanguageChanged);
			this.languageToolStripDropDownButton.Visible = false;
			this.mainToolStrip.Items.Insert(0, this.languageToolStripDropDownButton);
		}
		
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			// Close only minimizes. MainForm_Resize then hides the window, so the application
			// keeps running in the tray.
			this.WindowState = FormWindowState.Minimized;
		}

		private void StartDeviceQuery()
		{
			// The status shows Checking until deviceCheckWorker_AllWorkCompleted replaces it. This
			// path shows no busy overlay.
			mainPanel.SetDeviceStatus(DeviceStatus.Checking);
			deviceCheckWorker = new DeviceCheckWorker();
			deviceCheckWorker.AllWorkCompleted+= new RunWorkerCompletedEventHandler(deviceCheckWorker_AllWorkCompleted);
			deviceCheckWorker.Start();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
			// KeyPreview is set on the form, so Shift+Ctrl+Delete reaches here even when a child
			// control has focus.
			if(e.Shift && e.Control && e.KeyCode==Keys.Delete)
			{
				//Service
				PasswordForm passwordForm = new PasswordForm();
				passwordForm.Prompt="You are attempting access the service area of this application, please enter the service password";
				passwordForm.Password = "password";
				if(passwordForm.ShowDialog()==DialogResult.OK)
				{
					this.usbDeviceDetector.PauseMonitoring();
					ServiceForm serviceForm = new ServiceForm();
					serviceForm.ShowDialog();

					// The service form may change AllowDeviceUpgrade. The upgrade panel is
					// re-shown or hidden from that setting after the form closes.
					this.mainPanel.actionsPanel.upgradeDeviceFirmwarePanel.Visible = Properties.Settings.Default.AllowDeviceUpgrade;

					this.usbDeviceDetector.ResumeMonitoring();
				}				
			}
		}

		#region ILocalisable Members

		public void Localize()
		{
			// Localize first runs from the constructor, before startup has created mainPanel, so
			// mainPanel may be null then.
			if (this.mainPanel != null)
				this.mainPanel.Localize();
            if (this.helpToolStripDropDownButton != null)
                helpToolStripDropDownButton.Text = Properties.Resources.MENU_HELP;
            if (this.helpAboutToolStripMenuItem != null)
                helpAboutToolStripMenuItem.Text = Properties.Resources.MENU_HELP_ABOUT;
			this.closeButton.Text = Properties.Resources.CLOSE;
			this.swSettingsPrintToolStripMenuItem.Text = Properties.Resources.REPORT_SETTINGS;
			this.swSettingsToolStripDropDownButton.Text = Properties.Resources.SETTINGS;
		}

		#endregion

		private void upl_AllWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The overlay is hidden before any result handling. On error, the raw message is shown
			// and nothing else changes.
			HideBusyPanel();

			if(e.Error != null)
			{
				MessageBox.Show(e.Error.Message);
				return;
			}

			if(this.uploadType==127)
			{
				mainPanel.ClearPatientData();

				// An exam with neither tests nor best tests disables the upload controls and shows
				// "-" as the count. Otherwise the count shown is Tests.Count.
				if(uploadWorker.Exam.BestTests.Count==0 && uploadWorker.Exam.Tests.Count==0)
				{
					mainPanel.SetUploadToControlsEnabled(false);
					mainPanel.SetTestCount("-");
					return;
				}
				else
				{
					mainPanel.SetUploadToControlsEnabled(true);
					mainPanel.SetTestCount(uploadWorker.Exam.Tests.Count.ToString());
				}
				return;
			}

			string filename="";

			PatientUserInput pui=mainPanel.GetPatientInputData();
			// The name is Id_LastName_FirstName_ followed by the 14-digit time of the first test
			// (the first best test when the device sent only best tests), then .pdf.
			filename = pui.Id + "_" + pui.LastName + "_" + pui.FirstName + "_" + (uploadWorker.Exam.Tests.Count > 0 ? uploadWorker.Exam.Tests[0] : uploadWorker.Exam.BestTests[0]).DateTime.ToString("yyyyMMddHHmmss")+".pdf";
			// Characters not allowed in file names or paths are removed one by one. An Id of
			// "A/1", for example, becomes "A1" in the suggested name.
			string invalidCharacters = new String(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
			foreach(char c in invalidCharacters)
			{
				filename = filename.Replace (c.ToString(), "");   	
			}

			// One document serves both the print preview and the PDF path. It carries the exam,
			// predicted values, device settings, localized text, patient input and logo.
			ExamPrintDocument printDocument= new ExamPrintDocument(uploadWorker.Exam, uploadWorker.PredictedList, uploadWorker.Settings, new LocalisedResourceProvider(Properties.Resources.ResourceManager), pui, Properties.Resources.Logo);
			printDocument.SetDeviceData(deviceCheckWorker.DeviceSerialNumber, deviceCheckWorker.DeviceFirmwareInfo);
			if(uploadType == 2)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = Properties.Resources.FILE_FILTER_PDF;
				saveFileDialog.DefaultExt = "PDF";
				saveFileDialog.AddExtension = true;
				saveFileDialog.SupportMultiDottedExtensions = false;
				saveFileDialog.FileName = filename;

				string initialPathForPdf=Properties.Settings.Default.PathForPdf;				
				// The last used PDF folder is offered only when a patient Id was entered.
				// Otherwise the dialog keeps its default folder.
				if(!string.IsNullOrEmpty(pui.Id))
				{
					saveFileDialog.InitialDirectory = initialPathForPdf;
				}

				if(saveFileDialog.ShowDialog()==DialogResult.OK)
				{
					try
					{
						PdfPrintDocumentCreator pdfCreator= new PdfPrintDocumentCreator();
						pdfCreator.Create(saveFileDialog.FileName, printDocument, true);

						// The folder is remembered only after Create returns. If it throws, the
						// saved path stays unchanged and the exception is reported.
						Properties.Settings.Default.PathForPdf = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
						Properties.Settings.Default.Save();

					}
					catch (Exception ex)
					{
						ExceptionReporter.ReportAndLogException(ex);
					}
				}
			}
			else if(uploadType == 1)
			{
				PrintPreviewDialog p = new PrintPreviewDialog();
				p.Document=printDocument;
				p.WindowState = FormWindowState.Maximized;
				// The document name is set to the built PDF file name, which the print system can
				// use as the job title.
				printDocument.DocumentName = filename;
				p.ShowDialog();
			}
				//Display the uploaded results
			else if(uploadType == 0)
			{
				this.resultsPanel.ShowOldResults(uploadWorker.PredictedList, uploadWorker.Exam);
			}
		}

		private void helpAboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutForm form = new AboutForm();
			form.ShowDialog();
		}

		private void swSettingsPrintToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Form f = new SwSettingsReportForm();
			f.ShowDialog();
		}

		
		DeviceGetDateSettingsWorker getDateWorker;
		private void RunGetDateSettingsWorker()
		{
			// This follows the same pattern as the settings flow: a fresh worker, a completion
			// handler, then the busy overlay with its status text.
			getDateWorker = new DeviceGetDateSettingsWorker();
			getDateWorker.AllWorkCompleted += new RunWorkerCompletedEventHandler(getDateWorker_AllWorkCompleted);
			ShowBusyPanel(Properties.Resources.RETRIEVING_DATE_INFO);
			try
			{
				getDateWorker.Start();
			}
			catch (Exception ex)
			{
				ExceptionReporter.ReportAndLogException(ex);
			}	
		}
		
		void getDateWorker_AllWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
  			HideBusyPanel();
            if (e.Error != null)
            {
                if (ShowCommsErrorMessage(e.Error.Message) == DialogResult.Retry)
                {
                    RunGetDateSettingsWorker();
                }
                return;
            }

            DateTimeForm form = new DateTimeForm();
            // The dialog opens on the device's current date, time and daylight-saving flag. Only
            // OK sends the edited values back.
            form.DateTime = getDateWorker.DateTime;
            form.UseDaylightSavings = getDateWorker.UseDaylightSavings;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                RunSetDateWorker(form.DateTime, form.UseDaylightSavings);
            }
		}
		
		DeviceSetDateSettingsWorker setDateWorker;
		private void RunSetDateWorker(DateTime dt, bool useDaylightSavings)
		{
			// The values are stored on the worker, so a Retry in setDateWorker_AllWorkCompleted
			// can read them back from it.
			setDateWorker = new DeviceSetDateSettingsWorker();
			setDateWorker.DateTime = dt;
			setDateWorker.UseDaylightSavings = useDaylightSavings;
			setDateWorker.AllWorkCompleted += new RunWorkerCompletedEventHandler(setDateWorker_AllWorkCompleted);
			ShowBusyPanel(Properties.Resources.APPLYING_DATE_INFO);
			try
			{
				setDateWorker.Start();
			}
			catch (Exception ex)
			{
				ExceptionReporter.ReportAndLogException(ex);
			}	
		}

		private void ShowBusyPanel(string statusText)
		{
			// startupPanel serves as the busy overlay. Its label shows the action text, and
			// BringToFront puts it above mainFramePanel.
			this.statusLabel.Text = statusText;
			this.startupPanel.Show();
			this.startupPanel.BringToFront();
		}

		private void HideBusyPanel()
		{
			this.startupPanel.Hide();
		}

		private void setDateWorker_AllWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.HideBusyPanel();

			if (e.Error != null)
			{
				if (ShowCommsErrorMessage(e.Error.Message) == DialogResult.Retry)
				{
					// Retry repeats the set with the same date and daylight-saving flag the failed
					// worker held.
					RunSetDateWorker(setDateWorker.DateTime, setDateWorker.UseDaylightSavings);
				}
				return;
			}
		}

		private void notifyIcon1_DoubleClick(object sender, EventArgs e)
		{
			// base.Show() makes the hidden form visible again, and restoring the WindowState keeps
			// MainForm_Resize from hiding it.
			base.Show();
			this.WindowState = FormWindowState.Normal;
			Activate();
		}

		private void MainForm_Resize(object sender, EventArgs e)
		{
			// A minimized window is hidden, leaving it off the taskbar with only the notification
			// icon to bring it back.
			if(FormWindowState.Minimized == this.WindowState)
				Hide();

		}

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user ask for confirmation. Other close reasons, such as
            // Windows shutting down, proceed without a prompt.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult dialogResult = MessageBox.Show(Properties.Resources.REALY_DO_EXIT, "", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (dialogResult == DialogResult.No)
                {
                    // Answering No keeps the application running: the close is cancelled and the
                    // window goes back to the tray.
                    e.Cancel = true;
                    this.WindowState = FormWindowState.Minimized;
                }
            }
        }
        
		
    }
}
