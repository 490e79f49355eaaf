/*
 * Checks the error reporter and email generator against a WebFormServer on a loopback port that
 * records each posted form, and checks the log-only path through Trace output. The reporter's
 * dialog is handled from timer ticks by WithDialogs on the shared UI thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenvoRo.WindowsForms.ErrorReporting;
using FenvoRo.WindowsForms.Web;
using Xunit;

public class ErrorReportingTests
{
    const string Url = "http://127.0.0.1:18765/";

    /// <summary>Runs action on this thread while a UI timer hands each open dialog to onDialog.</summary>
    internal static void WithDialogs(Action action, Action<Form> onDialog)
    {
        int ticks = 0;
        // The timer belongs to this thread, so it ticks only inside a message loop, such as the
        // modal one the action opens.
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += delegate
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null) return;
            // After 50 ticks that found a dialog (about 10 s), the dialog is closed instead of
            // handed on, so a dialog onDialog cannot dismiss does not hang the test.
            if (++ticks > 50) dialog.Close(); else onDialog(dialog);
        };
        timer.Start();
        try { action(); } finally { timer.Dispose(); }
    }

    [Fact]
    public void UnhandledErrorIsShownAndItsReportIsPosted()
    {
        using (WebFormServer server = new WebFormServer(Url, null))
        {
            // These are static, so any later report in the process also goes to this server under
            // this name.
            ExceptionReporter.ReporterUrl = Url;
            ExceptionReporter.AppName = "MicroIPCApp";
            string shown = null;
            UiDriver.OnUi(() => WithDialogs(() => ExceptionReporter.ReportAndLogException(new InvalidOperationException("Device went away")),
                dialog =>
                {
                    // Records the dialog's type and the control showing the exception message,
                    // then sends the report, which posts to the server.
                    shown = dialog.GetType().Name + ":" + UiDriver.Find<Control>(dialog, c => c.Text == "Device went away").Text;
                    UiDriver.Find<Button>(dialog, b => b.Text == "Send Report").PerformClick();
                }));
            Assert.Equal("ExceptionForm:Device went away", shown);
            Assert.Single(server.Posts);
            Assert.Equal("MicroIPCApp", server.Posts[0]["App"]);
            Assert.Contains("Device went away", server.Posts[0]["Details"]);
            Assert.Contains("UICulture", server.Posts[0]["Details"]);
        }
    }

    [Fact]
    public void LogOnlyPolicyLogsWithoutDialogAndUnknownPolicyThrows()
    {
        StringWriter log = new StringWriter();
        TextWriterTraceListener listener = new TextWriterTraceListener(log);
        Trace.Listeners.Add(listener);
        try
        {
            ExceptionReporter.LogException("Upload failed", new IOException("port closed"));
        }
        finally { Trace.Listeners.Remove(listener); }
        Assert.Contains("Upload failed", log.ToString());
        Assert.Contains("port closed", log.ToString());
        Assert.Throws<System.Configuration.ConfigurationErrorsException>(() =>
            Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(new Exception(), "No Such Policy"));
    }

    [Fact]
    public void EmailIsPostedAsFormWithPlaceholdersForEmptyFields()
    {
        using (WebFormServer server = new WebFormServer(Url, null))
        {
            EmailGenerator mail = new EmailGenerator(Url + "FormToMail");
            Assert.True(mail.SendEmail("Blow & results", "FEV1 = 3.2 L", "clinic@example.org"));
            // An empty subject and a null body are posted as the placeholders SUBJECT and BODY.
            // With no recipient given, the To field is not posted at all.
            Assert.True(mail.SendEmail("", null));
            Assert.Equal("Blow & results", server.Posts[0]["txtEmailSubject"]);
            Assert.Equal("clinic@example.org", server.Posts[0]["txtEmailTo"]);
            Assert.Equal("FEV1 = 3.2 L", server.Posts[0]["txtEmailBody"]);
            Assert.Equal("SUBJECT", server.Posts[1]["txtEmailSubject"]);
            Assert.Equal("BODY", server.Posts[1]["txtEmailBody"]);
            Assert.Null(server.Posts[1]["txtEmailTo"]);
        }
    }
}
