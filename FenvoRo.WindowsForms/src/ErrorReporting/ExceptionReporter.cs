/*
 * Sends exceptions to Enterprise Library exception handling policies chosen by name. "Log Only" is
 * used for logging, and "Notify And Log" is used for reporting plus logging; ExceptionPolicy
 * applies whatever handlers those named policies have in configuration. Initialise subscribes to
 * Application.ThreadException, so unhandled Windows Forms UI-thread exceptions take the
 * report-and-log path. The overloads that take a message wrap the given exception as the inner
 * exception of a new ApplicationException.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace FenvoRo.WindowsForms.ErrorReporting
{
    public static class ExceptionReporter
    {

        #region Properties (WindowsForms Only)
        /// <summary>
        /// The URL to the error reporting service.
        /// </summary>
        public static string ReporterUrl;
        /// <summary>
        /// The name of the app being used.
        /// </summary>
        public static string AppName;
        #endregion

        static ExceptionReporter()
        {
        }
        #region Initialise & Event Handers (WindowsForms Only)

        /// <summary>
        /// Initialises the ExceptionReporter. This must be called 
        /// before ANY "ReportException" calls are made so that
        /// unhandled Windows Forms thread exceptions are reported.
        /// </summary>
        public static void Initialise()
        {
            // Windows Forms
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
        }

        /// <summary>
        /// Each Initialise call adds another subscription, so calling it twice handles every
        /// UI-thread exception twice.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ReportAndLogException(e.Exception);
        }

        #endregion

        #region Report & Log Methods (WindowsForms Only)

        public static void LogException(Exception ex)
        {
            ExceptionPolicy.HandleException(ex, "Log Only");
        }

        public static void LogException(string message, Exception innerException)
        {
            // The original exception is kept as InnerException, so its stack trace still reaches
            // the policy under the new message.
            Exception logEx = new ApplicationException(message, innerException);
            ExceptionPolicy.HandleException(logEx, "Log Only");
        }

        public static void ReportAndLogException(Exception ex)
        {
            ExceptionPolicy.HandleException(ex, "Notify And Log");
        }

        public static void ReportAndLogException(string message, Exception innerException)
        {
            Exception logEx = new ApplicationException(message, innerException);
            ExceptionPolicy.HandleException(logEx, "Notify And Log");
        }

        public static void ReportAndLogException(string message, string errorDetails, Exception innerException)
        {
            // For example, message "Save failed" and details "disk full" give "Save failed", a
            // blank line, "Error Details:", then "disk full" on separate lines.
            string logmessage = message + Environment.NewLine + Environment.NewLine + "Error Details:" + Environment.NewLine + errorDetails;
            Exception logEx = new ApplicationException(logmessage, innerException);
            ExceptionPolicy.HandleException(logEx, "Notify And Log");
        }

        #endregion
    }
}
