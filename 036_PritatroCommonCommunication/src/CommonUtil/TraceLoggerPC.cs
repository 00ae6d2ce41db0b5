using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Pritatro.Common.Communication.CommonUtility;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// Implement ILogger with System.Diagnostics.Trace
    /// </summary>
#if CORESYSTEM
    internal class TraceLoggerPC : TraceLogger, IDisposable
#else

    public class TraceLoggerPC : TraceLogger, IDisposable
#endif
    {
        // Fields
        private static EventLogger winEventLog = new EventLogger(null);

        // The switch to control the trace output.
        private static readonly TraceSwitch m_TraceSwitch = new TraceSwitch(
            "CommonCommunicationTraceSwitch", "Common Communication Trace", "Off");

        private static readonly string processName = Process.GetCurrentProcess().ProcessName;

        private const int LOG_FILE_MAX_SIZE = 52428800; // 50MB in Byte

        private const int eventID = 49161;

        private TextWriterTraceListener listener;

        private readonly string LogFileName = string.Empty;
        private readonly object writeLock = new object();
        private readonly object disposeLock = new object();
        private readonly string logFilePath = string.Empty;

        /// <summary>
        /// Gets the current level of the trace switch.
        /// </summary>
        public override TraceLevel Level
        {
            get { return m_TraceSwitch.Level; }
        }

        // Methods

        internal TraceLoggerPC()
        {
            if (m_TraceSwitch.Level == TraceLevel.Off)
                return;

            logFilePath = GlobalConstansts.LogFilePath;
            if (!Directory.Exists(logFilePath))
            {
                try
                {
                    Directory.CreateDirectory(logFilePath);
                }
                catch
                {
                    Console.WriteLine("Create the log folder {0} failed", logFilePath);
                }
            }

            string fileName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + "_CommonCommunication.log";

            LogFileName = Path.Combine(logFilePath, fileName);

            FileInfo fileInfo = new FileInfo(LogFileName);

            try
            {
                fileInfo.Open(FileMode.Append, FileAccess.Write).Close();
            }
            catch (System.Security.SecurityException ex)
            {
                Console.WriteLine("No permission to output the log to {0} {1}", fileName, ex.Message);

                // try to write to TEMP folder.
                logFilePath = Environment.GetEnvironmentVariable("temp");
                fileName = Path.Combine(logFilePath, fileName);
                fileInfo = new FileInfo(fileName);
                LogFileName = fileName;

                Console.WriteLine("Redirect the log to {0}", fileName);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unexpected exception for outputting the log to {0} {1}", fileName, ex.Message);
                // try to write to TEMP folder.
                logFilePath = Environment.GetEnvironmentVariable("temp");
                fileName = Path.Combine(logFilePath, fileName);
                fileInfo = new FileInfo(fileName);
                LogFileName = fileName;
            }

            PreCheckForLogContent();

            try
            {
                EventLog.WriteEntry("Pritatro Device Communication",
                string.Format(CultureInfo.InvariantCulture,
                "The log of '{0}' level of Pritatro Device Communication was output to \"{1}\"",
                m_TraceSwitch.Level, fileInfo.FullName),
                    EventLogEntryType.Information, eventID);
            }
            catch
            {
                //ignore windows event log exception
            }

            if (m_TraceSwitch.Level != TraceLevel.Off)
            {
                listener = new TextWriterTraceListener(fileInfo.FullName);

                Trace.Listeners.Add(listener);
                Trace.AutoFlush = true;

                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},+++Common Communication Log+++", GetCurrentTimeString()));
            }
        }

        ~TraceLoggerPC()
        {
            this.Dispose(false);
            finalizerLog();
        }

        private void finalizerLog()
        {
            try
            {
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},---Common Communication Log---", GetCurrentTimeString()));
                Trace.Flush();
            }
            catch (Exception) { }
        }

        private void PreCheckForLogContent()
        {
            try
            {

                FileInfo fileInfo = new FileInfo(this.LogFileName);
                string process = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                if (fileInfo.Exists && fileInfo.Length > LOG_FILE_MAX_SIZE)// 50MB, rename it as xxx_timestamp
                {
                    String newFileName = process + "_CommonCommunication" + GetCurrentTimeStringForFileName() + ".log";

                    try
                    {
                        if (listener != null)
                        {
                            Trace.Listeners.Remove(listener);
                            listener.Close();
                        }

                        File.Move(fileInfo.FullName, Path.Combine(logFilePath, newFileName));

                        if (listener != null)
                        {
                            listener = new TextWriterTraceListener(fileInfo.FullName);

                            Trace.Listeners.Add(listener);
                            Trace.AutoFlush = true;
                        }

                    }
                    catch (Exception ex)
                    {
                        if (listener != null)
                        {
                            listener = new TextWriterTraceListener(fileInfo.FullName);

                            Trace.Listeners.Add(listener);
                            Trace.AutoFlush = true;
                        }
                        Console.WriteLine("Can't rename the log file from {0} to {1} : {2}",fileInfo.FullName,newFileName, ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // 'UnauthorizedAccessException', 'SecurityException' and 'FileNotFoundException' can be expected if there are no enough permissions
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},[{1}],INTERNAL,\"{2}\"",
                    GetCurrentTimeString(), Thread.CurrentThread.ManagedThreadId, ex.Message));
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},[{1}],INTERNAL,\"{2}\"",
                    GetCurrentTimeString(), Thread.CurrentThread.ManagedThreadId, ex.StackTrace));
            }
        }
        /// <summary>
        /// Outputs a error message to the output stream.
        /// </summary>
        /// <param name="format">the message to output.</param>
        /// <param name="args">variable arguments.</param>
        public override void WriteError(String format, params object[] args)
        {
            try
            {
                if (m_TraceSwitch.TraceError && !string.IsNullOrEmpty(format))
                    WriteLine("ERROR", string.Format(CultureInfo.InvariantCulture, format, args));
            }
            catch (Exception ex)
            {
                WriteLine("INTERNAL", ex.Message);
                WriteLine("INTERNAL", format);
                WriteLine("INTERNAL", ex.StackTrace);
            }
        }

        /// <summary>
        /// Outputs a warning message to the output stream.
        /// </summary>
        /// <param name="format">the message to output.</param>
        /// <param name="args">variable arguments.</param>
        public override void WriteWarning(String format, params object[] args)
        {
            try
            {
                if (m_TraceSwitch.TraceWarning && !string.IsNullOrEmpty(format))
                    WriteLine("WARNING", string.Format(CultureInfo.InvariantCulture, format, args));
            }
            catch (Exception ex)
            {
                WriteLine("INTERNAL", ex.Message);
                WriteLine("INTERNAL", format);
                WriteLine("INTERNAL", ex.StackTrace);
            }
        }

        /// <summary>
        /// Outputs an information message to the output stream.
        /// </summary>
        /// <param name="format">the message to output.</param>
        /// <param name="args">variable arguments.</param>
        public override void WriteInfo(String format, params object[] args)
        {
            try
            {
                if (m_TraceSwitch.TraceInfo && !string.IsNullOrEmpty(format))
                    WriteLine("INFO", string.Format(CultureInfo.InvariantCulture, format, args));
            }
            catch (Exception ex)
            {
                WriteLine("INTERNAL", ex.Message);
                WriteLine("INTERNAL", format);
                WriteLine("INTERNAL", ex.StackTrace);
            }
        }

        /// <summary>
        /// Outputs a verbose message to the output stream.
        /// </summary>
        /// <param name="errorBuilder">builds the message to output.</param>
        public override void WriteVerbose(TraceLoggerStringBuilder errorBuilder)
        {
            try
            {
                if (m_TraceSwitch.TraceVerbose && errorBuilder != null)
                    WriteLine("VERBOSE", errorBuilder());
            }
            catch (Exception ex)
            {
                WriteLine("INTERNAL", ex.Message);
                WriteLine("INTERNAL", ex.StackTrace);
            }
        }

        /// <summary>
        /// Outputs a verbose message to the output stream.
        /// </summary>
        /// <param name="format">the message to output.</param>
        /// <param name="args">variable arguments.</param>
        public override void WriteVerbose(String format, params object[] args)
        {
            try
            {
                if (m_TraceSwitch.TraceVerbose && !string.IsNullOrEmpty(format))
                    WriteLine("VERBOSE", string.Format(CultureInfo.InvariantCulture, format, args));
            }
            catch (Exception ex)
            {
                WriteLine("INTERNAL", ex.Message);
                WriteLine("INTERNAL", format);
                WriteLine("INTERNAL", ex.StackTrace);
            }
        }

        /// <summary>
        /// Outputs a sensitive information message to the output stream.
        /// </summary>
        /// <param name="format">the message to output.</param>
        /// <param name="args">variable arguments.</param>
        public override void WriteSensitive(String format, params object[] args)
        {
            //Do not output the sensitive info in release mode
        }


        /// <summary>
        /// Outputs a void message without any prefix to the output stream.
        /// Used to break the lines in a single log message.
        /// </summary>
        /// <param name="format">the message to output.</param>
        /// <param name="args">variable arguments.</param>
        public override void WriteVoid(string format, params object[] args)
        {
        }

        private void WriteLine(string type, string msg)
        {
            lock (writeLock)
            {
                if (m_TraceSwitch.Level != TraceLevel.Off)
                {
                    PreCheckForLogContent();
                    string[] stackStrs = Environment.StackTrace.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                    if (stackStrs.Length >= 5)
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},[{1}],{2},\"{3}\",{4}",
                            GetCurrentTimeString(), Thread.CurrentThread.ManagedThreadId, type, msg, stackStrs[4]));
                    else
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},[{1}],{2},\"{3}\",{4}",
                            GetCurrentTimeString(), Thread.CurrentThread.ManagedThreadId, type, type, msg));
                }

                if (type == "ERROR")
                {
                    winEventLog.WriteError(string.Format(CultureInfo.InvariantCulture, "{0},[{1}],{2},{3}\n {4}",
                                    GetCurrentTimeString(), Thread.CurrentThread.ManagedThreadId, type, processName, msg));
                }
                else if (type == "WARNING")
                {
                    winEventLog.WriteWarning(string.Format(CultureInfo.InvariantCulture, "{0},[{1}],{2},{3}\n {4}",
                        GetCurrentTimeString(), Thread.CurrentThread.ManagedThreadId, type, processName, msg));
                }
            }

        }


        private static string GetCurrentTimeString()
        {
            return DateTime.Now.ToString("[MM/dd/yy HH:mm:ss.fff]", CultureInfo.InvariantCulture);
        }

        private static string GetCurrentTimeStringForFileName()
        {
            return DateTime.Now.ToString("_MM_dd_yy_HH_mm_ss", CultureInfo.InvariantCulture);
        }

        #region IDisposable Members
        protected virtual void Dispose(bool disposing)
        {
            lock (disposeLock)
            {
                if (listener != null)
                {
                    try
                    {
                        Trace.Listeners.Remove(listener);
                        listener.Close();
                        listener.Dispose();
                    }
                    catch
                    {
                        // Do nothing
                    }

                    listener = null;
                }

                if (winEventLog != null)
                {
                    winEventLog.Dispose();
                    winEventLog = null;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
