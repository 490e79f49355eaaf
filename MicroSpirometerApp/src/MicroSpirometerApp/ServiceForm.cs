/*
 * Loads four permission flags from the user settings into check boxes, writes them back and saves
 * them when Save is clicked, and opens Form1 as a nested modal dialog from its own button. Cancel
 * or Escape closes the dialog and leaves the stored settings as they were.
 */
using System.Drawing;
using System.Windows.Forms;
using MicroSpirometerApp.Properties;

namespace MicroSpirometerApp
{
    /// <summary>
    /// The service area: the service settings (which actions the main panel offers) and the
    /// device test tool.
    /// </summary>
    public class ServiceForm : Form
    {
        /// <summary>
        /// These captions are fixed English text, unlike the localised Save and Cancel captions.
        /// </summary>
        private readonly CheckBox allowDeviceUpgradeCheckBox = new CheckBox { Text = "Allow device firmware upgrade", Location = new Point(12, 12), AutoSize = true };
        private readonly CheckBox allowUploadToScreenCheckBox = new CheckBox { Text = "Allow upload to screen", Location = new Point(12, 36), AutoSize = true };
        private readonly CheckBox allowUploadToPrintPreviewCheckBox = new CheckBox { Text = "Allow upload to print preview", Location = new Point(12, 60), AutoSize = true };
        private readonly CheckBox allowUploadToPdfCheckBox = new CheckBox { Text = "Allow upload to PDF", Location = new Point(12, 84), AutoSize = true };

        public ServiceForm()
        {
            // All reads and writes go to the shared Settings.Default instance.
            Settings settings = Settings.Default;
            Text = "Service";
            ClientSize = new Size(320, 152);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            allowDeviceUpgradeCheckBox.Checked = settings.AllowDeviceUpgrade;
            allowUploadToScreenCheckBox.Checked = settings.AllowUploadToScreen;
            allowUploadToPrintPreviewCheckBox.Checked = settings.AllowUploadToPrintPreview;
            allowUploadToPdfCheckBox.Checked = settings.AllowUploadToPdf;
            Button deviceTestButton = new Button { Text = "Device test tool...", Location = new Point(12, 116), AutoSize = true };
            deviceTestButton.Click += delegate
            {
                // The using block disposes the tool window once its modal loop ends.
                using (Form1 testTool = new Form1())
                    testTool.ShowDialog(this);
            };
            Button saveButton = new Button { Text = Resources.SAVE, DialogResult = DialogResult.OK, Location = new Point(152, 116) };
            Button cancelButton = new Button { Text = Resources.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(233, 116) };
            // The handler runs before the button's DialogResult closes the dialog, so the values
            // are saved first; Settings.Save writes every property, including ones left at their
            // defaults.
            saveButton.Click += delegate
            {
                settings.AllowDeviceUpgrade = allowDeviceUpgradeCheckBox.Checked;
                settings.AllowUploadToScreen = allowUploadToScreenCheckBox.Checked;
                settings.AllowUploadToPrintPreview = allowUploadToPrintPreviewCheckBox.Checked;
                settings.AllowUploadToPdf = allowUploadToPdfCheckBox.Checked;
                settings.Save();
            };
            Controls.AddRange(new Control[] { allowDeviceUpgradeCheckBox, allowUploadToScreenCheckBox, allowUploadToPrintPreviewCheckBox, allowUploadToPdfCheckBox, deviceTestButton, saveButton, cancelButton });
            // No AcceptButton is set, so Enter saves only when the Save button has focus.
            CancelButton = cancelButton;
        }
    }
}
