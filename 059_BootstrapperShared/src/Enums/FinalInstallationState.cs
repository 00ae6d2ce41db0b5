namespace Bootstrapper.Shared.Enums
{
    /// <summary>
    /// Represents how the bootstrapper application finished.
    /// </summary>
    public enum FinalInstallationState
    {
        /// <summary>
        /// Represents a successful installation.
        /// </summary>
        Applied,

        /// <summary>
        /// Represents an installation that failed with an error.
        /// </summary>
        Failed,

        /// <summary>
        /// Represents an installation that was cancelled by the user.
        /// </summary>
        CanceledByUser
    }
}
