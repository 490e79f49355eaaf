/*
 * Builds a modal error dialog in code. A message label sits on top, the details fill the rest in a
 * read-only scrolling text box, and Close and Send Report buttons sit at the bottom. Show creates
 * the form, shows it, disposes it and returns how it closed: Cancel for Close or Escape, OK once a
 * report has been sent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoRo.WindowsForms.ErrorReporting
{
    /// <summary>
    /// The error dialog: shows the message and the details, and sends the details to the error
    /// reporting service on request.
    /// </summary>
    public class ExceptionForm : Form
    {
        private readonly TextBox detailsTextBox;
        internal readonly Button sendReportButton;

        public ExceptionForm(string message, string details)
        {
            Text = "Error";
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterScreen;
            Label messageLabel = new Label { Text = message, Dock = DockStyle.Top, Height = 48, Padding = new Padding(8) };
            detailsTextBox = new TextBox { Text = details, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            sendReportButton = new Button { Text = "Send Report", AutoSize = true };
            sendReportButton.Click += sendReportButton_Click;
            buttons.Controls.Add(closeButton);
            buttons.Controls.Add(sendReportButton);
            // Docked controls are laid out from the last added to the first, so the Fill text box,
            // added first, takes the space that the bottom panel and the top label leave.
            Controls.Add(detailsTextBox);
            Controls.Add(messageLabel);
            Controls.Add(buttons);
            CancelButton = closeButton;
        }

        private void sendReportButton_Click(object sender, EventArgs e)
        {
            // The details are read back from the text box. OK is set only after Report returns,
            // and setting it closes the dialog.
            new ErrorWebReporter(ExceptionReporter.ReporterUrl, ExceptionReporter.AppName).Report(detailsTextBox.Text);
            DialogResult = DialogResult.OK;
        }

        public static DialogResult Show(string message, string details)
        {
            using (ExceptionForm form = new ExceptionForm(message, details))
            {
                return form.ShowDialog();
            }
        }
    }
}
