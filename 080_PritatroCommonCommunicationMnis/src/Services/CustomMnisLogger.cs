/*
 * Appends timestamped, labelled lines to one log file and, if asked, to System.Diagnostics.Trace.
 * Every public method funnels into WriteLine, which builds the line, and WriteLine hands its work
 * to Write. Write takes a process-wide lock, creates the folder and swallows any exception. Debug
 * lines are written only when debug is enabled; every other level is always written. When append
 * is false, the constructor empties the file through the same Write path.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication.Mnis.Services
{
    /// <summary>
    /// The MNIS service's own log file, apart from the program's logs. Never throws to the caller.
    /// </summary>
    public class CustomMnisLogger : ILog
    {
        /// <summary>
        /// Static, so all instances in the process share this one lock, even when they write to
        /// different files.
        /// </summary>
        private static readonly object WriteLock = new object();
        private readonly bool _enableDebug;
        private readonly string _logPath;
        private readonly bool _writeToTrace;

        /// <summary>
        /// The instance never reads this; lines go wherever the constructor's logPath points.
        /// </summary>
        public static string LogPath { get; } = Path.Combine(LogManager.LogFolder, "Mnis", MnisConfig.MnisServiceNameLoggerName + ".log");

        /// <param name="enableDebug">Writes Debug lines too.</param>
        /// <param name="logPath">The file the lines are appended to.</param>
        /// <param name="append">Keeps what the file holds; false starts it empty.</param>
        /// <param name="writeToTrace">Writes each line to System.Diagnostics.Trace as well.</param>
        public CustomMnisLogger(bool enableDebug, string logPath, bool append, bool writeToTrace)
        {
            _enableDebug = enableDebug;
            _logPath = logPath;
            _writeToTrace = writeToTrace;
            // Emptying the file also goes through Write, so it takes the lock, creates the folder
            // and silently gives up on failure, like any log line.
            if (!append)
            {
                Write(() => File.WriteAllText(_logPath, string.Empty));
            }
        }

        public void Debug(string message, params object[] args)
        {
            if (_enableDebug) WriteLine("DEBUG", message, args, null);
        }

        public void Debug(Exception exception, string message = null, params object[] args)
        {
            if (_enableDebug) WriteLine("DEBUG", message, args, exception);
        }

        public void Warn(string message, params object[] args) => WriteLine("WARN", message, args, null);

        public void Warn(Exception exception, string message = null, params object[] args) => WriteLine("WARN", message, args, exception);

        public void Error(string message, params object[] args) => WriteLine("ERROR", message, args, null);

        public void Error(Exception exception, string message = null, params object[] args) => WriteLine("ERROR", message, args, exception);

        /// <summary>
        /// The message becomes the single argument, so a caption without "{0" gives "caption -
        /// message", while "Took {0}" gives "Took " followed by the message.
        /// </summary>
        public void Performance(string caption, string message) => WriteLine("PERF", caption, new object[] { message }, null);

        public void EventInfo(string message) => WriteLine("INFO", message, null, null);

        public void EventWarning(string message) => WriteLine("WARN", message, null, null);

        public void EventError(string message) => WriteLine("ERROR", message, null, null);

        /// <summary>
        /// The label is the level's enum name in upper case, for example Info becomes INFO.
        /// </summary>
        public void WriteEventEntry(string message, LoggingLevel level = LoggingLevel.Info) => WriteLine(level.ToString().ToUpperInvariant(), message, null, null);

        /// <summary>
        /// With no message, Format returns null, so the line ends after the label and the exception
        /// text follows on the next line.
        /// </summary>
        public void WriteEventEntry(Exception exception, LoggingLevel level = LoggingLevel.Error) => WriteLine(level.ToString().ToUpperInvariant(), null, null, exception);

        /// <summary>
        /// "{0}" in the message makes it a format; else the arguments follow it.
        /// </summary>
        private static string Format(string message, object[] args)
        {
            // With no arguments the message is written as it is, so braces in it are never read as
            // a format.
            if (args == null || args.Length == 0)
            {
                return message;
            }

            // Example: ("Sent {0} bytes", [5]) gives "Sent 5 bytes", and ("Sent", [5, null, "x"])
            // gives "Sent - 5 x", because null arguments are dropped from the joined list.
            return message != null && message.Contains("{0")
                ? string.Format(CultureInfo.InvariantCulture, message, args)
                : message + " - " + string.Join(" ", args.Where(a => a != null));
        }

        private void WriteLine(string label, string message, object[] args, Exception exception)
        {
            Write(() =>
            {
                // The timestamp is local time. It is taken inside the lock, so lines appear in the
                // file in the order of their timestamps.
                var line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, label, Format(message, args));
                if (exception != null)
                {
                    // The exception's ToString, which includes its type, message and stack trace,
                    // follows on its own lines.
                    line += Environment.NewLine + exception;
                }

                if (_writeToTrace)
                {
                    Trace.WriteLine(line);
                }

                File.AppendAllText(_logPath, line + Environment.NewLine);
            });
        }

        private void Write(Action write)
        {
            try
            {
                lock (WriteLock)
                {
                    // The folder is created before every write, so a log folder deleted while
                    // running comes back on the next line.
                    Directory.CreateDirectory(Path.GetDirectoryName(_logPath));
                    write();
                }
            }
            catch
            {
                // A failure to log must not break the caller.
            }
        }
    }
}
