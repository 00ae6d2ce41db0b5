namespace Pritatro.Common.LogUtility
{
    /// <summary>
    /// Level of an event entry, lowest first. Callers write both spellings of some levels
    /// (Info/INFO/Information, Warn/Warning, Error/ERROR): those name the same level.
    /// </summary>
    public enum LoggingLevel
    {
        All,
        Trace,
        Debug,
        Diagnostics,
        Default,
        Info,
        INFO = Info,
        Information = Info,
        Medium,
        Warn,
        Warning = Warn,
        Error,
        ERROR = Error,
        Fatal,
        System,
    }

    /// <summary>
    /// Level shown in the head of a formatted event text.
    /// </summary>
    public enum LogLevel
    {
        Trace,
        Info,
        Warning,
        Error,
    }
}
