namespace BootstrapperApp.Installer
{
    /// <summary>
    /// Returned by IInstallerSequenceBuilder.ApplicationInstallerType.
    /// </summary>
    public enum InstallerType
    {
        RmOrDvd,
        Rc,
        CpsOrCpsLite
    }
}
