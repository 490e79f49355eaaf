/*
 * Hosts a MicroISettingsControl built for the given firmware version in a fixed dialog; the caller
 * puts settings in through Settings, shows the dialog and reads Settings back once it returns OK.
 */
using System.Drawing;
using System.Windows.Forms;
using MicroSpirometer;
using MicroSpirometer.Settings;
using MicroSpirometerApp.Properties;

namespace MicroSpirometerApp
{
    /// <summary>
    /// Edits the device's settings in a MicroISettingsControl. Save closes the dialog with OK only
    /// when the control's ValidateSettings passes.
    /// </summary>
    public class OptionsForm : Form
    {
        private readonly MicroISettingsControl settingsControl;

        public OptionsForm(string firmwareVersion)
        {
            settingsControl = new MicroISettingsControl(firmwareVersion) { Location = new Point(0, 0) };
            Text = Resources.MENU_OPTIONS;
            // The window is the control's size plus a 40-pixel strip where both buttons sit,
            // placed from the bottom-right corner.
            ClientSize = new Size(settingsControl.Width, settingsControl.Height + 40);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Button saveButton = new Button { Text = Resources.SAVE, Location = new Point(ClientSize.Width - 170, ClientSize.Height - 32) };
            Button cancelButton = new Button { Text = Resources.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(ClientSize.Width - 88, ClientSize.Height - 32) };
            // Save has no DialogResult of its own, so a failed ValidateSettings leaves the dialog
            // open; Enter goes through the same check because Save is the AcceptButton.
            saveButton.Click += delegate
            {
                if (settingsControl.ValidateSettings())
                    DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { settingsControl, saveButton, cancelButton });
            AcceptButton = saveButton;
            CancelButton = cancelButton;
        }

        public MicroISettings Settings
        {
            get { return settingsControl.Settings; }
            set { settingsControl.Settings = value; }
        }
    }
}
