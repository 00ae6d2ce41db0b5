using System;
using Pritatro.Common.LogUtility;

namespace BL.Utility
{
    /// <summary>
    /// A named log of the BL layer: a caption and an optional message, or an exception.
    /// </summary>
    public interface IBlLog
    {
        void Debug(string caption, string message = null);

        void Warn(string caption, string message = null);

        void Warn(Exception exception, string caption = null, string message = null);

        void Error(string caption, string message = null);

        void Error(Exception exception, string caption = null, string message = null);
    }

    /// <summary>
    /// Hands out the BL loggers ("Core_Logger", "Compile_Logger", "Exception_Logger" ...); each
    /// writes through the program's log of the same name.
    /// </summary>
    public static class BlLogManager
    {
        public static IBlLog GetLogger(string name)
        {
            return new BlLog(LogManager.GetLogger(name));
        }

        private sealed class BlLog : IBlLog
        {
            private readonly ILog _log;

            public BlLog(ILog log)
            {
                _log = log;
            }

            public void Debug(string caption, string message = null) => _log.Debug(caption, message);

            public void Warn(string caption, string message = null) => _log.Warn(caption, message);

            public void Warn(Exception exception, string caption = null, string message = null) => _log.Warn(exception, caption, message);

            public void Error(string caption, string message = null) => _log.Error(caption, message);

            public void Error(Exception exception, string caption = null, string message = null) => _log.Error(exception, caption, message);
        }
    }
}
