/*
 * Dialog that holds a date, a time and a daylight saving flag for the caller: the caller sets
 * DateTime and UseDaylightSavings before showing it and reads them back after Save returns OK; the
 * form itself sends nothing to the device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MicroSpirometerApp.Properties;

namespace MicroSpirometerApp
{
    /// <summary>
    /// Edits the device's date, time and daylight saving flag.
    /// </summary>
    public class DateTimeForm : Form
    {
        private readonly DateTimePicker datePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(12, 32), Width = 130 };
        private readonly DateTimePicker timePicker = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Location = new Point(150, 32), Width = 110 };
        private readonly CheckBox daylightSavingsCheckBox = new CheckBox { Location = new Point(12, 64), AutoSize = true };

        public DateTimeForm()
        {
            Text = Resources.SET_DEVICE_DATE_TIME;
            ClientSize = new Size(300, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Label dateTimeLabel = new Label { Text = Resources.DEVICE_DATE_TIME, Location = new Point(12, 10), AutoSize = true };
            daylightSavingsCheckBox.Text = Resources.USE_DAYLIGHT_SAVINGS;
            Button systemTimeButton = new Button { Text = Resources.SET_TO_SYSTEM_DATE_AND_TIME, Location = new Point(12, 92), AutoSize = true };
            // Fills both pickers with the PC's current local time through the DateTime setter.
            systemTimeButton.Click += delegate { DateTime = System.DateTime.Now; };
            // DialogResult on the buttons closes the modal dialog with OK or Cancel without any
            // handler.
            Button saveButton = new Button { Text = Resources.SAVE, DialogResult = DialogResult.OK, Location = new Point(130, 126) };
            Button cancelButton = new Button { Text = Resources.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(212, 126) };
            Controls.AddRange(new Control[] { dateTimeLabel, datePicker, timePicker, daylightSavingsCheckBox, systemTimeButton, saveButton, cancelButton });
            AcceptButton = saveButton;
            CancelButton = cancelButton;
        }

        public DateTime DateTime
        {
            // Joins the date part of one picker with the time of day of the other; for example a
            // chosen day and a time of 14:30:05 give that day at 14:30:05.
            get { return datePicker.Value.Date + timePicker.Value.TimeOfDay; }
            // Both pickers get the whole value; each shows only its own part.
            set { datePicker.Value = value; timePicker.Value = value; }
        }

        public bool UseDaylightSavings
        {
            get { return daylightSavingsCheckBox.Checked; }
            set { daylightSavingsCheckBox.Checked = value; }
        }
    }
}
