/*
 * Sends an email by posting subject, optional recipient and body as a URL-encoded form to a
 * form-to-mail web page. The page's plain reply decides success. Empty subject or body values are
 * replaced by placeholders before sending. Network and HTTP errors are not caught here, so they
 * reach the caller as exceptions. Only an exact "OK" reply returns true.
 */
using System.Text;
using System.IO;
using System.Net;
using System.Web;

namespace FenvoRo.WindowsForms.Web
{
    /// <summary>
    /// It generates an email using http post like a web form
    /// </summary>
    public class EmailGenerator
    {
        #region Constants and Fields

        private string formUrl = 
            "http://support.example/update/app_support/FormToMail/FormToMail.asp";
        private const string EMAIL_SUBJECT = "txtEmailSubject=";
        private const string EMAIL_BODY = "&txtEmailBody=";
        private const string EMAIL_TO = "&txtEmailTo=";
        private const string REPLY_OK = "OK";

        private const string REQUEST_METHOD = "POST";
        private const string REQUEST_CONTENT_TYPE = "application/x-www-form-urlencoded";
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }
        /// <summary>
        /// This value is in milliseconds and goes to HttpWebRequest.Timeout, so the default 100000
        /// allows 100 seconds for the request.
        /// </summary>
        private int timeout = 100000;
        private const string DEFAULT_SUBJECT = "SUBJECT";
        private const string DEFAULT_BODY = "BODY";
        

        #endregion

        #region Public Methods

        /// <summary>
        /// Intialize a new instance of the EmailGenerator class
        /// </summary>
        public EmailGenerator()
        {
        }

        /// <summary>
        /// Intialize a new instance of the EmailGenerator class
        /// </summary>
        public EmailGenerator(string url)
        {
            // A null or empty url keeps the default form address.
            if (!string.IsNullOrEmpty(url))
            {
                formUrl = url;
            }
        }

        /// <summary>
        /// Send an Email by posting it to the form-to-mail page
        /// </summary>
        public bool SendEmail(string subject, string textBody)
        {
            // Passing null skips the txtEmailTo field, so the form page uses its own recipient.
            return SendEmail(subject, textBody, null);
        }

        /// <summary>
        /// Send an Email by posting it to the form-to-mail page
        /// </summary>
        public bool SendEmail(string subject, string textBody, string toAddress)
        {
            // An empty subject or body is replaced by the placeholders instead of being sent
            // blank.
            if (string.IsNullOrEmpty(subject))
            {
                subject = DEFAULT_SUBJECT;

            }
            if (string.IsNullOrEmpty(textBody))
            {
                textBody = DEFAULT_BODY;
            }
            

            HttpWebRequest httpReq = WebRequest.Create(formUrl) as HttpWebRequest;

            httpReq.Method = REQUEST_METHOD;

            httpReq.ContentType = REQUEST_CONTENT_TYPE;

            httpReq.Timeout = timeout;

            // Fields are written in the order subject, to, body. For example, subject "Hi there"
            // and body "x" with no address give "txtEmailSubject=Hi+there&txtEmailBody=x".
            string strPostData = EMAIL_SUBJECT + HttpUtility.UrlEncode(subject);
            if (!string.IsNullOrEmpty(toAddress))
            {
                strPostData += EMAIL_TO + HttpUtility.UrlEncode(toAddress);
            }
            strPostData += EMAIL_BODY + HttpUtility.UrlEncode(textBody);

            // UrlEncode output and the field names are all ASCII, so the string length equals the
            // number of bytes written below.
            httpReq.ContentLength = strPostData.Length;

            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] postDataBytes = encoding.GetBytes(strPostData);

            using (Stream outStream = httpReq.GetRequestStream())
            {
                outStream.Write(postDataBytes, 0, postDataBytes.Length);
                outStream.Close();
            }

            // The request is only sent and answered at this point. A timeout or an error status
            // throws a WebException here.
            HttpWebResponse httpResp = httpReq.GetResponse() as HttpWebResponse;

            using (Stream respStream = httpResp.GetResponseStream())
            {
                string reply = string.Empty;
                using (StreamReader reader = new StreamReader(respStream))
                {
                    reply = reader.ReadToEnd();
                    reader.Close();
                }

                httpResp.Close();

                // Any other text, including "ok" or "OK" followed by a newline, is treated as a
                // failed send.
                if (reply == REPLY_OK)
                {
                    return true;
                }
                return false;
            }
        } 
        #endregion
    }
}
