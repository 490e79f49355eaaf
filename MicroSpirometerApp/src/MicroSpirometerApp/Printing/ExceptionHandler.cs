using System;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace MicroSpirometerApp.Printing
{
    /// <summary>
    /// Exception handling class.
    /// </summary>
    public static class ExceptionHandler
    {
		/// <summary>
		/// Handle the exception.
		/// </summary>
		public static void LogException(Exception ex)
		{
            // The policy name must match an exception policy in the Enterprise Library
            // configuration, or HandleException fails instead of logging.
            ExceptionPolicy.HandleException(ex, "Log Only");
		}

        /// <summary>
        /// log it
        /// </summary>
        public static void LogException(string message, Exception innerException)
        {
            // Wrapping the exception adds the caller's message while keeping the original
            // exception as the inner exception for the log.
            Exception genericDataError = new ApplicationException(message, innerException);
            ExceptionPolicy.HandleException(genericDataError, "Log Only");
        }

        /// <summary>
        /// Handle the exception report and log it
        /// </summary>
        public static void ReportAndLogException(Exception ex)
        {
            // The "Notify And Log" policy is configured separately from "Log Only". Its notifying
            // behaviour comes from that configuration, not from this code.
            ExceptionPolicy.HandleException(ex, "Notify And Log");
        }

        /// <summary>
        /// Report and log it
        /// </summary>
        public static void ReportAndLogException(string message, Exception innerException)
        {
            Exception genericDataError = new ApplicationException(message, innerException);
            ExceptionPolicy.HandleException(genericDataError, "Notify And Log");
        }

        /// <summary>
        /// Report and log it
        /// </summary>
        public static void ReportAndLogException(string message, string errorDetails, Exception innerException)
        {
            // For example, a message "Save failed" with details "disk full" becomes the message, a
            // blank line, an "Error Details:" line, and then "disk full".
            string allMessages = message + Environment.NewLine + Environment.NewLine + "Error Details:" +
                                 Environment.NewLine + errorDetails;

            Exception genericDataError = new ApplicationException(allMessages, innerException);
            ExceptionPolicy.HandleException(genericDataError, "Notify And Log");
        }
    }
}
