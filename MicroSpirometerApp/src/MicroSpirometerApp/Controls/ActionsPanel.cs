/*
 * Hosts the patient entry fields and a set of action links, and turns each link click into its own
 * public event for the owning form to handle. The constructor builds the layout from the designer
 * partial class and then applies translated texts through Localize, which also shifts some
 * controls to fit long translations. Callers read the typed patient data with GetPatientInputData
 * and reset it with ClearPatientData. SetUploadToControlsEnabled switches the upload links on or
 * off as a group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoRo.Common.Examinations;
using MicroSpirometerApp.Properties;

namespace MicroSpirometerApp.Controls
{
    public partial class ActionsPanel : UserControl, ILocalizable
    {
        #region Events
        /// <summary>
        /// Raised with this control as sender; if no handler is attached, clicking the link does
        /// nothing.
        /// </summary>
        public event EventHandler OnUploadPrintPreviewClicked;

        public event EventHandler OnUploadPdfClicked;

        public event EventHandler OnUploadToScreenClicked;

        public event EventHandler OnCustomiseDeviceClicked;
        
        public event EventHandler OnDeviceUpgradeClicked;

        public event EventHandler OnChangeDeviceDateClicked;

        #endregion

        public ActionsPanel()
        {
            // Must run before Localize, because Localize writes to the controls created here and
            // they are null until then.
            InitializeComponent();

            Localize();
        }

        #region ILocalizable implementation
        public void Localize()
        {
            actionsLabel.Text = Properties.Resources.ACTIONS;
            patientLabel.Text = Properties.Resources.PATIENT;

            uploadPrintLinkLabel.Text = Properties.Resources.UPLOAD_PRINT;
            uploadPrintLabel.Text = Properties.Resources.UPLOAD_PRINT_DESC;
            
            // Link texts under 60 characters are given one 13-pixel line, with the description
            // starting at y=15. Longer texts get two lines (26 pixels), and the description moves
            // down to y=28 and shrinks to 27 pixels so it still ends at y=55.
            if (uploadPrintLinkLabel.Text.Length < 60)
            {
                uploadPrintLinkLabel.Size = new Size(350, 13);
                uploadPrintLabel.Location = new Point(44, 15);
                uploadPrintLabel.Size = new Size(350, 40);
            }                
            else
            {
                uploadPrintLinkLabel.Size = new Size(350, 26);
                uploadPrintLabel.Location = new Point(44, 28);
                uploadPrintLabel.Size = new Size(350, 27);
            }
            
            uploadPdfLinkLabel.Text = Properties.Resources.UPLOAD_PDF;
            uploadPdfLabel.Text = Properties.Resources.UPLOAD_PDF_DESC;

            changeDeviceSettingsLinkLabel.Text = Properties.Resources.DEVICE_SETTINGS;
            changeDeviceSettingsLabel.Text = Properties.Resources.DEVICE_SETTINGS_DESC;

            changeDeviceDateLinkLabel.Text = Properties.Resources.CHANGE_DEVICE_DATE_TIME;
            changeDeviceDateTimeLabel.Text = Properties.Resources.CHANGE_DEVICE_DATE_TIME_DESC;

            patIDLabel.Text = Properties.Resources.PATIENT_ID;
            // A translated ID caption longer than 20 characters would run into the text box, so
            // the box moves from x=91 to x=155 and keeps its Y. For example, a 21-character
            // caption moves it to 155.
            patIDTextBox.Location = new Point(patIDLabel.Text.Length > 20 ? 155 : 91, patIDTextBox.Location.Y);

            patLastNameLabel.Text = Properties.Resources.PATIENT_LASTNAME;
            patFirstNameLabel.Text = Properties.Resources.PATIENT_FIRSTNAME;
        }
        #endregion

        #region Event Handlers
        private void uploadPrintLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Handlers are invoked only when at least one is attached, since raising an event with
            // no subscribers would throw a NullReferenceException.
            if (OnUploadPrintPreviewClicked != null)
            {
                OnUploadPrintPreviewClicked(this, new EventArgs());
            }
        }
        private void changeDeviceSettingsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnCustomiseDeviceClicked != null)
            {
                OnCustomiseDeviceClicked(this, new EventArgs());
            }
        }

        private void uploadPdfLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnUploadPdfClicked != null)
            {
                OnUploadPdfClicked(this, new EventArgs());
            }
        }

        private void uploadToScreen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnUploadToScreenClicked != null)
            {
                OnUploadToScreenClicked(this, new EventArgs());
            }
        }

        private void upgradeDeviceFirmwareLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnDeviceUpgradeClicked != null)
            {
                OnDeviceUpgradeClicked(this, new EventArgs());
            }
        }

        private void changeDeviceDateTimeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnChangeDeviceDateClicked != null)
            {
                OnChangeDeviceDateClicked(this, new EventArgs());
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The PDF and print-preview panels are disabled as a whole, but for the screen upload only
        /// the link is disabled, not its panel. Visibility of these panels comes from the settings
        /// bindings and is left unchanged.
        /// </summary>
        public void SetUploadToControlsEnabled(bool enabled)
        {
            uploadToPdfPanel.Enabled = enabled;
            uploadToPrintPreviewPanel.Enabled = enabled;
            uploadToScreen.Enabled = enabled;
        }

        public PatientUserInput GetPatientInputData()
        {
            // Arguments are passed in the order ID, surname, first name, and the texts are used as
            // typed without trimming or checks.
            return new PatientUserInput(patIDTextBox.Text,
                                        patLastNameTextBox.Text,
                                        patFirstNameTextBox.Text);
        }

        public void ClearPatientData()
        {
            patIDTextBox.Clear();
            patFirstNameTextBox.Clear();
            patLastNameTextBox.Clear();
        }
        #endregion
    }
}
