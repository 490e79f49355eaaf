/*
 * Application start-up. Enables visual styles, configures ExceptionReporter with a URL from
 * settings and an app name, and routes unhandled UI-thread exceptions to it. It then runs MainForm
 * through SingleInstanceApplication, passing the command-line arguments on.
 */
using System;
using System.Windows.Forms;
using FenvoRo.WindowsForms;
using FenvoRo.WindowsForms.ErrorReporting;

namespace MicroSpirometerApp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] commandLine)
        {
            Application.EnableVisualStyles();
            // Windows Forms requires this call before any window is created, so it comes before
            // MainForm is constructed.
            Application.SetCompatibleTextRenderingDefault(false);

            ExceptionReporter.Initialise();
            ExceptionReporter.ReporterUrl = MicroSpirometerApp.Properties.Settings.Default.ErrorReporterUrl;
            ExceptionReporter.AppName = "MicroIPCApp";
            // The handler is attached before Run, so exceptions thrown on the UI thread during the
            // message loop reach ReportAndLogException.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            SingleInstanceApplication singleInstance = new SingleInstanceApplication(new MainForm());
            singleInstance.Run(commandLine);
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExceptionReporter.ReportAndLogException(e.Exception);
        }

    }
}
