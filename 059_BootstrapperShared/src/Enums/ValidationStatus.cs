namespace Bootstrapper.Shared.Enums
{
    /// <summary>
    /// Passed and PassedWithWarning both let the flow continue; only Failed blocks it.
    /// </summary>
    public enum ValidationStatus
    {
        Passed,
        PassedWithWarning,
        Failed,

        /// <summary>
        /// The names the status icons use: Ok, Warning (still lets the flow continue) and Error
        /// (blocks it).
        /// </summary>
        Ok = Passed,
        Warning = PassedWithWarning,
        Error = Failed
    }
}
