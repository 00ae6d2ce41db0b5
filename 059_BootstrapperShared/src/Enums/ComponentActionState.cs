namespace Bootstrapper.Shared.Enums
{
    /// <summary>
    /// Represents what the installer intends to do with this component.
    /// </summary>
    public enum ComponentActionState
    {
        /// <summary>
        /// No plan has been generated for this component in the current engine pass.
        /// </summary>
        Unknown,

        /// <summary>
        /// The plan dictates that this component will be installed.
        /// </summary>
        Install,

        /// <summary>
        /// The plan dictates that this component will be uninstalled.
        /// </summary>
        Uninstall,

        /// <summary>
        /// The plan dictates that this component will be repaired.
        /// </summary>
        Repair,

        /// <summary>
        /// The plan dictates this component requires no action (it is already in the correct state).
        /// </summary>
        DoNothing,

        /// <summary>
        /// The user keeps the component as it is: installed stays installed, absent stays absent.
        /// </summary>
        KeepInstalled,

        /// <summary>
        /// No action requested or planned yet; the value a new component starts with.
        /// </summary>
        None = Unknown
    }
}
