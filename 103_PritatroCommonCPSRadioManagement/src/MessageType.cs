namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Severity of a warning result item.
    /// </summary>
    public enum MessageType
    {
        Info,
        Error,
        Warning,
    }
}
