using System.Diagnostics;
using System;
namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// Facade Interface for Traditional PC Trace Logging or real-time win32 OutputDebugString
    /// </summary>
    /// 
    /// <example>
    /// Instance will usually be a singleton and initialized or created in the base-class
    /// <code>
    ///     private static readonly TraceLogger m_Instance = new TraceLoggerPC();
    ///     public static TraceLogger Instance { get { return m_Instance; } }
    ///     protected TraceLogger() { }
    /// </code>
    /// 
    /// TraceTarget's TraceId is often used as the category level for TraceLogging.
    /// 
    /// Error, Warning, and Info Logs are respectively TraceLevels zero to two-inclusive.
    /// These trace levels are always logged.
    /// 
    /// Debug logs are only logged if DEBUG is defined and is TraceLevel 3.
    /// In a C# DEBUG build, these Debug logs are logged.
    /// </example>
    public abstract class TraceLogger
    {
        /// <summary>
        /// Static Instance
        /// Because of singleton pattern, real-World wants own version of this file
        /// </summary>
        private static readonly TraceLogger m_Instance = new TraceLoggerPC();
        /// <summary>
        /// Always returns the TraceLoggerPC instance created when the type is first used.
        /// </summary>
        public static TraceLogger Instance { get { return m_Instance; } }

        /// <summary>
        /// Protected so that only subclasses can be created.
        /// </summary>
        protected TraceLogger() { }

        /// <summary>
        /// The trace level the implementation reports.
        /// </summary>
        public abstract TraceLevel Level { get; }

        /// <summary>
        /// Function for logging an error.  Trace log error mean that this trace will always be logged
        /// and it has TraceLevel error.  Debug log error means that this trace will be logged only in
        /// a debug build and it has TraceLevel error.
        /// </summary>
        /// <param name="format">string to format - see <see cref="string.Format"/>, about trace levels</param>
        /// <param name="args">args used based on format</param>
        /// <remarks>
        /// This will normally leverage:
        /// <code>
        ///     public void WriteError(string format, params object[] args) { TraceCore(TraceLevel.Error, TraceType.Trace, format, args); }
        ///     
        /// Or use specialized methods by A) TraceLevel And B) Debug vs. Trace
        /// </code>
        /// </remarks>
        public abstract void WriteError(string format, params object[] args);

        /// <summary>
        /// Function for logging an warning, Trace log warning, Trace log warning mean that this trace will
        /// always be logged and it has TraceLevel warning.  Debug log warning means that this trace
        /// will be logged only in a debug build and it has TraceLevel warning.
        /// </summary>
        /// <param name="format">string to format - see <see cref="string.Format"/>, about trace levels</param>
        /// <param name="args">args used based on format</param>
        /// <remarks>
        /// This will normally leverage:
        /// <code>
        ///     public void WriteWarning(string format, params object[] args) { TraceCore(TraceLevel.Warning, TraceType.Trace, format, args); }
        ///     
        /// Or use specialized methods by A) TraceLevel And B) Debug vs. Trace
        /// </code>
        /// </remarks>
        public abstract void WriteWarning(string format, params object[] args);

        /// <summary>
        /// Function for logging information.  Trace log information mean that this trace will
        /// always be logged and it has TraceLevel information.  Debug log information means that this
        /// trace will be logged only in a debug build and it has TraceLevel information.
        /// </summary>
        /// <param name="format">string to format - see <see cref="string.Format"/> about trace levels</param>
        /// <param name="args">args used based on format</param>
        /// <remarks>
        /// This will normally leverage:
        /// <code>
        ///     [Conditional("TRACE")]
        ///     public void WriteInfo(string format, params object[] args) { TraceCore(TraceLevel.Info, TraceType.Trace, format, args); }
        ///     
        /// Or use specialized methods by A) TraceLevel And B) Debug vs. Trace
        /// </code>
        /// </remarks>
        [Conditional("TRACE")]
        public abstract void WriteInfo(string format, params object[] args);

        /// <summary>
        /// A callback that builds the message text, so the cost of building the string can be left
        /// to the implementation rather than paid up front by the caller.
        /// </summary>
        public delegate string TraceLoggerStringBuilder();

        /// <summary>
        /// Function for logging information.  Trace log information mean that this trace will
        /// always be logged and it has TraceLevel information with StringBuilder.
        /// </summary>
        /// <param name="errorBuilder">delegate for callback to build error message</param>
        /// <remarks>
        /// This will normally leverage:
        /// <code>
        ///     [Conditional("TRACE")]
        ///     public void WriteVerbose(TraceLoggerStringBuilder errorBuilder) { TraceCore(TraceLevel.Verbose, TraceType.Trace, errorBuilder); }
        ///     
        /// Or use specialized methods by A) TraceLevel And B) Debug vs. Trace
        /// </code>
        /// </remarks>
        [Conditional("TRACE")]
        public abstract void WriteVerbose(TraceLoggerStringBuilder errorBuilder);

        /// <summary>
        /// Function for logging information.  Trace log information mean that this trace will
        /// always be logged and it has TraceLevel information.  Debug log information means that this
        /// trace will be logged only in a debug build and it has TraceLevel information.
        /// </summary>
        /// <param name="format">string to format - see <see cref="string.Format"/> about trace levels</param>
        /// <param name="args">args used based on format</param>
        /// <remarks>
        /// This will normally leverage:
        /// <code>
        ///     [Conditional("TRACE")]
        ///     public void WriteVerbose(string format, params object[] args) { TraceCore(TraceLevel.Verbose, TraceType.Trace, format, args); }
        ///     
        /// Or use specialized methods by A) TraceLevel And B) Debug vs. Trace
        /// </code>
        /// </remarks>
        [Conditional("TRACE")]
        public abstract void WriteVerbose(string format, params object[] args);

        /// <summary>
        /// Function for logging potentially sensitive data information.  Trace log sensitive mean that this trace will
        /// always be logged and it has TraceLevel Verbose at the DEBUG log level by default.
        /// </summary>
        /// <param name="format">string to format - see <see cref="string.Format"/> about trace levels</param>
        /// <param name="args">args used based on format</param>
        /// <remarks>
        /// This will normally leverage:
        /// <code>
        ///     [Conditional("DEBUG")]
        ///     public void WriteSensitive(string format, params object[] args) { TraceCore(TraceLevel.Verbose, TraceType.Debug, format, args); }
        /// Or use specialized methods by A) TraceLevel And B) Debug vs. Trace
        /// </code>
        /// </remarks>
        [Conditional("DEBUG")]
        public abstract void WriteSensitive(string format, params object[] args);

        /// <summary>
        /// Function for logging statically or on-typing writable text.  Trace log Void mean that this trace will
        /// always be logged and it has Level void with the caveat that it has no new-line.
        /// </summary>
        /// <param name="format">string to format - see <see cref="string.Format"/> about trace levels</param>
        /// <param name="args">args used based on format</param>
        /// <remarks>
        /// This will normally leverage:
        /// <code>
        ///     [Conditional("TRACE")]
        ///     public void WriteVoid(string format, params object[] args) { TraceCore(TraceLevel.Void, TraceType.Trace, format, args); }
        ///     
        /// Or use specialized methods by A) TraceLevel And B) Debug vs. Trace
        /// </code>
        /// </remarks>
        [Conditional("TRACE")]
        public abstract void WriteVoid(string format, params object[] args);
    }
}
