/*
 * Sends an error report to a web endpoint as a URL-encoded form POST with an application name and
 * a details text. Both the endpoint and the name have defaults that stay in place when an empty or
 * null value is given. Any failure, whether from the network or from an unexpected reply, is shown
 * to the user in a message box and is not passed to the caller.
 */
using System;

using System.Text;
using System.Net;
using System.Web;
using System.IO;
using System.Windows.Forms;

namespace FenvoRo.WindowsForms.ErrorReporting
{
    public class ErrorWebReporter
    {
        #region Constants
        private string reporterUrl = "http://support.example/update/app_support/ErrorReporting/ErrorReporterPostBack.asp";
        private string appName = "Unknown Name";
        #endregion

        #region Public Methods

        /// <summary>
        /// A null or empty argument keeps the matching field default, so new ErrorWebReporter(null,
        /// null) posts to the default address as "Unknown Name".
        /// </summary>
        public ErrorWebReporter(string reporterUrl, string appName)
        {
            if (!string.IsNullOrEmpty(reporterUrl))
            {
                this.reporterUrl = reporterUrl;
            }

            if (!string.IsNullOrEmpty(appName))
            {
                this.appName = appName;
            }
        }

        public void Report(string details)
        {
            try
            {
                HttpWebRequest httpReq = WebRequest.Create(reporterUrl) as HttpWebRequest;

                httpReq.Method = "POST";
                httpReq.ContentType = "application/x-www-form-urlencoded";

                // With details "a b", the body becomes "App=" + appName + "&Details=a+b", because
                // HttpUtility.UrlEncode turns spaces into '+'.
                string strPostData = "App=" + appName + "&Details=" + HttpUtility.UrlEncode(details);

                var encoding = new UTF8Encoding();
                byte[] postDataBytes = encoding.GetBytes(strPostData);

                // The content length is taken from the UTF-8 bytes rather than the string, so it
                // still matches when non-ASCII text is sent.
                httpReq.ContentLength = postDataBytes.Length;
                //
                // Write out the HTTP Post Data to the current request's stream
                //
                Stream outStream = httpReq.GetRequestStream();
                outStream.Write(postDataBytes, 0, postDataBytes.Length);
                outStream.Close();

                HttpWebResponse httpResp = httpReq.GetResponse() as HttpWebResponse;

                Stream respStream = httpResp.GetResponseStream();

                StreamReader reader = new StreamReader(respStream);

                string reply = reader.ReadToEnd();

                reader.Close();

                httpResp.Close();

                // The reply has to be exactly "OK" (case-sensitive, with no trailing newline). Any
                // other reply becomes an exception, so the catch below reports it the same way as
                // a transport failure.
                if (reply != "OK")
                {
                    throw new ArgumentException("Server Reply not as expected");
                }
            }
            catch (Exception e)
            {
                // {0} is the newline, so the box shows the heading, a blank line, "Error
                // Details:", and then the exception message.
                string strMessage = string.Format("Failed to Report Error{0}{0}Error Details:{0}{1}", Environment.NewLine, e.Message);
                MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
