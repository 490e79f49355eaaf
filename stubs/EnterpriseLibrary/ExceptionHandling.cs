// Stand-in for Microsoft Enterprise Library exception handling (not served by any registry).
// Only the members the project calls: ExceptionPolicy.HandleException runs the handlers that the
// application's config file lists for the named policy, IExceptionHandler, TextExceptionFormatter,
// ConfigurationElementTypeAttribute and CustomHandlerData.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }

    /// <summary>
    /// Reads the "exceptionHandling" section:
    /// &lt;policy name="..."&gt;&lt;handler type="..." [attributes]/&gt;&lt;/policy&gt;.
    /// </summary>
    public class ExceptionHandlingSection : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    public static class ExceptionPolicy
    {
        /// <summary>
        /// Runs each handler of the policy in order, each getting what the one before returned.
        /// Returns true when the policy's postHandlingAction asks the caller to rethrow.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null) throw new ArgumentNullException("exceptionToHandle");
            XmlNode section = ConfigurationManager.GetSection("exceptionHandling") as XmlNode;
            XmlElement policy = section == null ? null
                : section.SelectSingleNode("policy[@name='" + policyName + "']") as XmlElement;
            if (policy == null)
                throw new ConfigurationErrorsException("The exception policy '" + policyName + "' is not configured.");

            Guid handlingInstanceId = Guid.NewGuid();
            Exception current = exceptionToHandle;
            foreach (XmlElement handlerElement in policy.SelectNodes("handler"))
            {
                NameValueCollection attributes = new NameValueCollection();
                foreach (XmlAttribute a in handlerElement.Attributes) attributes.Add(a.Name, a.Value);
                Type type = Type.GetType(handlerElement.GetAttribute("type"), true);
                IExceptionHandler handler = type.GetConstructor(new[] { typeof(NameValueCollection) }) != null
                    ? (IExceptionHandler)Activator.CreateInstance(type, attributes)
                    : (IExceptionHandler)Activator.CreateInstance(type);
                current = handler.HandleException(current, handlingInstanceId) ?? current;
            }
            return policy.GetAttribute("postHandlingAction") == "NotifyRethrow";
        }
    }

    /// <summary>
    /// Writes the formatted exception to the trace listeners the config file names.
    /// </summary>
    public class LoggingExceptionHandler : IExceptionHandler
    {
        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            StringWriter writer = new StringWriter();
            new TextExceptionFormatter(writer, exception).Format();
            Trace.WriteLine(DateTime.Now.ToString("s") + " " + handlingInstanceId + Environment.NewLine + writer);
            Trace.Flush();
            return exception;
        }
    }

    public class TextExceptionFormatter
    {
        private readonly TextWriter writer;
        private readonly Exception exception;
        private readonly NameValueCollection additionalInfo = new NameValueCollection();

        public TextExceptionFormatter(TextWriter writer, Exception exception)
        {
            this.writer = writer;
            this.exception = exception;
        }

        public NameValueCollection AdditionalInfo
        {
            get { return additionalInfo; }
        }

        public void Format()
        {
            writer.WriteLine("General Information");
            foreach (string key in additionalInfo.AllKeys)
                writer.WriteLine(key + " : " + additionalInfo[key]);
            int depth = 0;
            for (Exception e = exception; e != null; e = e.InnerException, depth++)
            {
                writer.WriteLine();
                writer.WriteLine(depth == 0 ? "Exception Information Details:" : "Inner Exception " + depth + ":");
                writer.WriteLine("Exception Type: " + e.GetType().FullName);
                writer.WriteLine("Message: " + e.Message);
                writer.WriteLine("Source: " + e.Source);
                writer.WriteLine("Stack Trace:");
                writer.WriteLine(e.StackTrace);
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    /// <summary>Marks a handler configured by its type name and free attributes.</summary>
    public class CustomHandlerData
    {
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }
}
