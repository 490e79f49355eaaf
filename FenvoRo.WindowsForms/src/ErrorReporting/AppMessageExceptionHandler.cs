/*
 * Shows unhandled exceptions to the user as an Enterprise Library exception handling step. The
 * configured handler formats the exception as text, adds OS, application version and culture
 * details, and opens the application's exception dialog with the message and the full report. The
 * exception itself is passed on unchanged.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using System.IO;
using System.Text;
using System.Globalization;

namespace FenvoRo.WindowsForms.ErrorReporting
{
    [ConfigurationElementType(typeof(CustomHandlerData))]
    public class AppMessageExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// Enterprise Library builds CustomHandlerData handlers through a constructor that takes a
        /// NameValueCollection, so this constructor must exist even though its settings are not
        /// read.
        /// </summary>
        public AppMessageExceptionHandler(NameValueCollection ignore)
        {
            
        }

        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            ShowThreadExceptionDialog(exception);
            // Returning the same instance leaves the policy's post-handling action to decide
            // whether the exception is rethrown.
            return exception; 
        }

        private static DialogResult ShowThreadExceptionDialog(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            // The writer fills the StringBuilder, so after Format runs, sb holds the whole report
            // that is passed to the dialog as its detail text.
            StringWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture);
            AppTextExceptionFormatter formatter = new AppTextExceptionFormatter(sw, ex);
            formatter.Format();

            return ExceptionForm.Show(ex.Message, sb.ToString());
        }
    }

    public class AppTextExceptionFormatter : TextExceptionFormatter
    {
        public AppTextExceptionFormatter(TextWriter writer, Exception exception)
            : base(writer, exception)
        {
           
            // The entries are added in the constructor so they are already present when Format
            // writes the additional-information section.
            base.AdditionalInfo.Add("Os Version", Environment.OSVersion.ToString());
            base.AdditionalInfo.Add("App Version", Application.ProductVersion.ToString());
            base.AdditionalInfo.Add("Culture", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            base.AdditionalInfo.Add("UICulture", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
           
        }
    }
}
