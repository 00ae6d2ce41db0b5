namespace BootstrapperApp.Installer
{
    /// <summary>
    /// Returned by IInstallerSequenceBuilder.ApplicationInstallerType.
    /// </summary>
    public enum InstallerType
    {
        RmOrDvd,
        Rc,
        CpsOrCpsLite,

        /// <summary>
        /// The names the main view model picks by: a CPS installer gets the CPS sequence, every
        /// other one the device programmer (RM) sequence of the default builder.
        /// </summary>
        Cps = CpsOrCpsLite,
        DeviceProgrammer = RmOrDvd
    }
}
