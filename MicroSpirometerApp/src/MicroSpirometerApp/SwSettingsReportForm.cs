/*
 * Loads seven report settings from Settings.Default into its controls, and on Save copies each
 * control back into the matching setting and calls Settings.Save; Cancel closes without writing.
 * The title, description, predicted display style, volume-time end point count, best-only graphs,
 * grey scale and device-style summary each map to one control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MicroSpirometerApp.Printing;
using MicroSpirometerApp.Properties;

namespace MicroSpirometerApp
{
    /// <summary>
    /// Edits the report settings that ExamPrintDocument reads and saves them.
    /// </summary>
    public class SwSettingsReportForm : Form
    {
        private readonly TextBox titleTextBox = new TextBox { Location = new Point(150, 12), Width = 250 };
        private readonly TextBox descriptionTextBox = new TextBox { Location = new Point(150, 40), Width = 250 };
        /// <summary>
        /// DropDownList limits the choice to the three PredictedDisplayEnum values added below,
        /// with no free text.
        /// </summary>
        private readonly ComboBox predictedDisplayCombo = new ComboBox { Location = new Point(150, 68), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// The range is 0 to 50, as Minimum is left at zero; assigning a stored value outside it
        /// throws ArgumentOutOfRangeException when the form is built.
        /// </summary>
        private readonly NumericUpDown vtCompensationUpDown = new NumericUpDown { Location = new Point(150, 96), Width = 60, Maximum = 50 };
        private readonly CheckBox onlyBestGraphsCheckBox = new CheckBox { Text = "Only best test graphs", Location = new Point(12, 124), AutoSize = true };
        private readonly CheckBox greyScaleCheckBox = new CheckBox { Text = "Grey scale", Location = new Point(12, 148), AutoSize = true };
        private readonly CheckBox sumLikeDeviceCheckBox = new CheckBox { Text = "Summary results as the device shows them", Location = new Point(12, 172), AutoSize = true };

        public SwSettingsReportForm()
        {
            Settings settings = Settings.Default;
            Text = Resources.REPORT_SETTINGS;
            ClientSize = new Size(412, 236);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            // The items must be in the list before SelectedItem is set, because the stored enum
            // value is matched against them.
            predictedDisplayCombo.Items.AddRange(new object[] { PredictedDisplayEnum.None, PredictedDisplayEnum.Line, PredictedDisplayEnum.Area });
            titleTextBox.Text = settings.ReportTitle;
            descriptionTextBox.Text = settings.ReportDescription;
            predictedDisplayCombo.SelectedItem = settings.ReportPredictedDisplay;
            vtCompensationUpDown.Value = settings.ReportVtTimeCompensationIncPoints;
            onlyBestGraphsCheckBox.Checked = settings.ReportOnlyBestGraphs;
            greyScaleCheckBox.Checked = settings.ReportRenderGreyScale;
            sumLikeDeviceCheckBox.Checked = settings.ReportSumResultsLikeDevice;
            Button saveButton = new Button { Text = Resources.SAVE, DialogResult = DialogResult.OK, Location = new Point(244, 202) };
            Button cancelButton = new Button { Text = Resources.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(325, 202) };
            saveButton.Click += delegate
            {
                settings.ReportTitle = titleTextBox.Text;
                settings.ReportDescription = descriptionTextBox.Text;
                // SelectedItem holds a boxed PredictedDisplayEnum, so it unboxes straight back to
                // the setting's type.
                settings.ReportPredictedDisplay = (PredictedDisplayEnum)predictedDisplayCombo.SelectedItem;
                settings.ReportVtTimeCompensationIncPoints = (int)vtCompensationUpDown.Value;
                settings.ReportOnlyBestGraphs = onlyBestGraphsCheckBox.Checked;
                settings.ReportRenderGreyScale = greyScaleCheckBox.Checked;
                settings.ReportSumResultsLikeDevice = sumLikeDeviceCheckBox.Checked;
                settings.Save();
            };
            // Each label is created inline beside the field it captions; the volume-time caption
            // and the check box texts are fixed English text.
            Controls.AddRange(new Control[]
            {
                new Label { Text = Resources.REPORT_TITLE, Location = new Point(12, 15), AutoSize = true }, titleTextBox,
                new Label { Text = Resources.REPORT_DESCRIPTION, Location = new Point(12, 43), AutoSize = true }, descriptionTextBox,
                new Label { Text = Resources.RPT_PREDICTED, Location = new Point(12, 71), AutoSize = true }, predictedDisplayCombo,
                new Label { Text = "Volume-time end points", Location = new Point(12, 99), AutoSize = true }, vtCompensationUpDown,
                onlyBestGraphsCheckBox, greyScaleCheckBox, sumLikeDeviceCheckBox, saveButton, cancelButton
            });
            // Enter clicks Save, which saves and closes with OK; Escape clicks Cancel.
            AcceptButton = saveButton;
            CancelButton = cancelButton;
        }
    }
}
