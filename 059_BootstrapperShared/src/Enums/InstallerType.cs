namespace Bootstrapper.Shared.Enums
{
    /// <summary>
    /// Represents the type of installer.
    /// </summary>
    public enum InstallerType
    {
        /// <summary>
        /// Chooses which application suite and welcome text the installer presents.
        /// </summary>
        RmOrDvd,

        Rc,

        CpsOrCpsLite
    }
}
