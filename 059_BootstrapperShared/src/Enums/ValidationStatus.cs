namespace Bootstrapper.Shared.Enums
{
    /// <summary>
    /// Passed and PassedWithWarning both let the flow continue; only Failed blocks it.
    /// </summary>
    public enum ValidationStatus
    {
        Passed,
        PassedWithWarning,
        Failed
    }
}
