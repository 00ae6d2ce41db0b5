using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Pritatro.Common.LogUtility
{
    /// <summary>
    /// Hands out one log per name. Each log appends its lines to "&lt;LogFolder&gt;/&lt;name&gt;.log"
    /// and to System.Diagnostics.Trace.
    /// </summary>
    public static class LogManager
    {
        private static readonly ConcurrentDictionary<string, ILog> Logs = new ConcurrentDictionary<string, ILog>(StringComparer.Ordinal);

        /// <summary>
        /// Folder of the log files: "Logs" beside the program unless set.
        /// </summary>
        public static string LogFolder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");

        public static ILog GetLogger(string name)
        {
            return Logs.GetOrAdd(string.IsNullOrEmpty(name) ? "Default" : name, n => new FileLog(n));
        }

        private sealed class FileLog : ILog
        {
            private static readonly object WriteLock = new object();
            private readonly string _name;

            public FileLog(string name)
            {
                _name = name;
            }

            public void Debug(string message, params object[] args) => Write("DEBUG", Format(message, args), null);

            public void Debug(Exception exception, string message = null, params object[] args) => Write("DEBUG", Format(message, args), exception);

            public void Warn(string message, params object[] args) => Write("WARN", Format(message, args), null);

            public void Warn(Exception exception, string message = null, params object[] args) => Write("WARN", Format(message, args), exception);

            public void Error(string message, params object[] args) => Write("ERROR", Format(message, args), null);

            public void Error(Exception exception, string message = null, params object[] args) => Write("ERROR", Format(message, args), exception);

            public void Performance(string caption, string message)
            {
                var elapsed = LoggerUtil.ElapsedSince(caption);
                Write("PERF", Format(caption, new object[] { message, elapsed == null ? null : elapsed + " ms" }), null);
            }

            public void EventInfo(string message) => Write("INFO", message, null);

            public void EventWarning(string message) => Write("WARN", message, null);

            public void EventError(string message) => Write("ERROR", message, null);

            public void WriteEventEntry(string message, LoggingLevel level = LoggingLevel.Info) => Write(Label(level), message, null);

            public void WriteEventEntry(Exception exception, LoggingLevel level = LoggingLevel.Error) => Write(Label(level), null, exception);

            private static string Label(LoggingLevel level)
            {
                switch (level)
                {
                    case LoggingLevel.All:
                    case LoggingLevel.Trace:
                    case LoggingLevel.Debug:
                    case LoggingLevel.Diagnostics:
                        return "DEBUG";
                    case LoggingLevel.Warn:
                        return "WARN";
                    case LoggingLevel.Error:
                        return "ERROR";
                    case LoggingLevel.Fatal:
                    case LoggingLevel.System:
                        return "FATAL";
                    default:
                        return "INFO";
                }
            }

            private static string Format(string message, object[] args)
            {
                if (args == null || args.Length == 0)
                {
                    return message;
                }

                if (message != null && message.Contains("{0"))
                {
                    try
                    {
                        return string.Format(CultureInfo.InvariantCulture, message, args);
                    }
                    catch (FormatException)
                    {
                    }
                }

                var rest = string.Join(" ", args.Where(a => a != null && a.ToString().Length > 0));
                return string.IsNullOrEmpty(rest) ? message : string.IsNullOrEmpty(message) ? rest : message + " - " + rest;
            }

            private void Write(string label, string message, Exception exception)
            {
                try
                {
                    var line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] [{2}] {3}",
                        DateTime.Now, label, _name, message);
                    if (exception != null)
                    {
                        line += Environment.NewLine + exception;
                    }

                    System.Diagnostics.Trace.WriteLine(line);
                    lock (WriteLock)
                    {
                        var folder = LogFolder;
                        Directory.CreateDirectory(folder);
                        File.AppendAllText(Path.Combine(folder, _name + ".log"), line + Environment.NewLine);
                    }
                }
                catch
                {
                    // A failure to log must not break the caller.
                }
            }
        }
    }
}
