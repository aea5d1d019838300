// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging.Formatters (Enterprise Library 5.0):
// the text formatter that fills a template's {token}s from a LogEntry.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    public interface ILogFormatter
    {
        string Format(LogEntry log);
    }

    /// <summary>
    /// Tokens: {message} {title} {category} {priority} {eventid} {severity} {machine}
    /// {localMachine} {appDomain} {localAppDomain} {processId} {localProcessId} {processName}
    /// {localProcessName} {win32ThreadId} {threadName} {newline} {tab}, and {timestamp} in UTC or
    /// {timestamp(format)} / {timestamp(local)} / {timestamp(local:format)}. Other text is kept.
    /// </summary>
    public class TextFormatter : ILogFormatter
    {
        static readonly Regex _token = new Regex(@"\{(\w+)(?:\(([^)]*)\))?\}");

        public TextFormatter(string template)
        {
            // A null or empty template stays empty here, so Format returns an empty string.
            // Enterprise Library's TextFormatter falls back to its default template instead.
            Template = template ?? string.Empty;
        }

        public string Template { get; set; }

        public virtual string Format(LogEntry log)
        {
            return _token.Replace(Template, match => Token(log, match.Groups[1].Value, match.Groups[2].Success ? match.Groups[2].Value : null) ?? match.Value);
        }

        static string Token(LogEntry log, string name, string parameter)
        {
            switch (name)
            {
                case "message": return log.Message;
                case "title": return log.Title;
                case "category": return string.Join(", ", log.Categories);
                case "priority": return log.Priority.ToString(CultureInfo.InvariantCulture);
                case "eventid": return log.EventId.ToString(CultureInfo.InvariantCulture);
                case "severity": return log.Severity.ToString();
                case "machine":
                case "localMachine": return log.MachineName;
                case "appDomain":
                case "localAppDomain": return log.AppDomainName;
                case "processId":
                case "localProcessId": return log.ProcessId;
                case "processName":
                case "localProcessName": return log.ProcessName;
                case "win32ThreadId": return log.Win32ThreadId;
                case "threadName": return log.ManagedThreadName;
                case "newline": return Environment.NewLine;
                case "tab": return "\t";
                case "timestamp":
                    DateTime time = log.TimeStamp;
                    string format = parameter;
                    if (format != null && format.StartsWith("local", StringComparison.Ordinal))
                    {
                        time = time.ToLocalTime();
                        format = format.Length > 5 && format[5] == ':' ? format.Substring(6) : null;
                    }
                    return string.IsNullOrEmpty(format) ? time.ToString(CultureInfo.CurrentCulture) : time.ToString(format, CultureInfo.CurrentCulture);
                default: return null;
            }
        }
    }
}
