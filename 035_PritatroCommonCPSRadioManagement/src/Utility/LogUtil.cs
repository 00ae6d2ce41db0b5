/*
 * Formats log text and maps logging levels. GenLogEveArgs builds one entry from a level tag, a
 * local timestamp, the message and, when given, a recursive dump of the exception and its inner
 * exceptions. A CommonException also contributes its error id to that dump.
 * ConvertLoggingLevelToLogLevel folds the wider LoggingLevel set into four LogLevel values.
 */
using System;
using System.Globalization;
using System.Linq;
using CommonUtility;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    using System.Text;
    using Pritatro.Common.LogUtility;

    public static class LogUtil
    {
        public static string GenLogEveArgs(string message, Exception exp, LogLevel logLevel = LogLevel.Error)
        {
            StringBuilder builder = new StringBuilder();
            // The entry opens with a line break and ends with two, so consecutive entries are
            // separated by a blank line.
            builder.AppendLine();
            builder.Append("[" + logLevel.ToString() + "]");
            builder.Append(LogUtil.CurDateString());
            builder.Append(message);

            if (exp != null)
            {
                builder.Append(LogUtil.ExportExceptionInfo(exp));
            }

            builder.AppendLine();
            builder.AppendLine();

            return builder.ToString();
        }

        private static string CurDateString()
        {
            DateTime now = DateTime.Now;
            // Produces year-month-day hours:minutes:seconds milliseconds with zero padding (month
            // 3 becomes 03, 7 ms becomes 007). Two trailing spaces separate the timestamp from the
            // message.
            return string.Format(CultureInfo.CurrentCulture, "{0}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2} {6:D3}  ",
                now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
        }

        private static string ExportExceptionInfo(Exception e)
        {
            if (null == e)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            builder.AppendLine();
            builder.AppendFormat(CultureInfo.InvariantCulture, "Exception: {0}\n", e.GetType());
            TryAppendErrorCode(builder, e);
            builder.AppendFormat(CultureInfo.InvariantCulture, "Message: {0}\n", e.Message);
            builder.AppendFormat(CultureInfo.InvariantCulture, "Source: {0}\n", e.Source);
            builder.Append(e.StackTrace);
            // Recursion follows the inner-exception chain to its end, with each level placed under
            // an InnerException heading.
            if (null != e.InnerException)
            {
                builder.AppendLine();
                builder.Append("InnerException");
                builder.AppendLine();
                builder.Append(LogUtil.ExportExceptionInfo(e.InnerException));
            }

            return builder.ToString();
        }

        public static LogLevel ConvertLoggingLevelToLogLevel(LoggingLevel loggingLevel)
        {
            // This is the starting value, so any LoggingLevel not listed in the switch maps to
            // Info.
            LogLevel retLogLevel = LogLevel.Info;
            try
            {
                switch (loggingLevel)
                {
                    // All, Default, Debug and Info collapse to Info, so debug detail is logged at
                    // Info level.
                    case LoggingLevel.All:
                    case LoggingLevel.Default:
                    case LoggingLevel.Debug:
                    case LoggingLevel.Info:
                        retLogLevel = LogLevel.Info;
                        break;
                    case LoggingLevel.Fatal:
                    case LoggingLevel.System:
                        retLogLevel = LogLevel.Error;
                        break;
                    case LoggingLevel.Trace:
                        retLogLevel = LogLevel.Trace;
                        break;
                    case LoggingLevel.Warn:
                        retLogLevel = LogLevel.Warning;
                        break;
                }
            }
            catch
            {
            }

            return retLogLevel;
        }

        private static void TryAppendErrorCode(StringBuilder builder, Exception exception)
        {
            CommonException commonException = exception as CommonException;
            if (commonException == null)
            {
                return;
            }

            // The error id is written between the exception type and its message.
            builder.AppendFormat(CultureInfo.InvariantCulture, "ErrorCode: {0}\n", commonException.ErrorId);
        }
    }
}
