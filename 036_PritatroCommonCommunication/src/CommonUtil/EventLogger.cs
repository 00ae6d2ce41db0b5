using System;
using System.Diagnostics;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// Writes errors and warnings to the system event log under a source (by default
    /// "Pritatro Device Communication"). Where there is no event log, nothing is written.
    /// </summary>
    public sealed class EventLogger : IDisposable
    {
        private const int EventId = 49161;
        private readonly string _source;

        public EventLogger(string source)
        {
            _source = string.IsNullOrEmpty(source) ? "Pritatro Device Communication" : source;
        }

        public void WriteError(string message)
        {
            Write(message, EventLogEntryType.Error);
        }

        public void WriteWarning(string message)
        {
            Write(message, EventLogEntryType.Warning);
        }

        private void Write(string message, EventLogEntryType type)
        {
            try
            {
                EventLog.WriteEntry(_source, message, type, EventId);
            }
            catch
            {
                // No event log (or no right to write it): the trace log still has the line.
            }
        }

        public void Dispose()
        {
        }
    }
}
