namespace BL.Core.Interface
{
    /// <summary>
    /// Level of a message posted on a node. Callers write the same levels under several names
    /// (ERROR, WARNING, Warn, Information): those stand for the level of the same meaning. No
    /// caller shows numbers, so the levels are numbered in order.
    /// </summary>
    public enum MessageLevel
    {
        Info,
        Warning,
        Error,
        ErrorAsWarning,
        Hint,
        Med,
        Prohibit,
        Fatal,
        RuleError,
        Normal,
        Attention,
        Information = Info,
        Warn = Warning,
        WARNING = Warning,
        ERROR = Error,
    }
}
