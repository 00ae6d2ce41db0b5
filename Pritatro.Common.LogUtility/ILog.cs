using System;

namespace Pritatro.Common.LogUtility
{
    /// <summary>
    /// A named log. A message with arguments is a format when it holds "{0}", else a caption that
    /// the arguments follow. Writing never throws to the caller.
    /// </summary>
    public interface ILog
    {
        void Debug(string message, params object[] args);

        void Debug(Exception exception, string message = null, params object[] args);

        void Warn(string message, params object[] args);

        void Warn(Exception exception, string message = null, params object[] args);

        void Error(string message, params object[] args);

        void Error(Exception exception, string message = null, params object[] args);

        void Performance(string caption, string message);

        void EventInfo(string message);

        void EventWarning(string message);

        void EventError(string message);

        void WriteEventEntry(string message, LoggingLevel level = LoggingLevel.Info);

        void WriteEventEntry(Exception exception, LoggingLevel level = LoggingLevel.Error);
    }
}
