/*
 * Enums for the action requested for each component and for its current install state.
 */
namespace BootstrapperApp.Model
{
    public enum ComponentActionState
    {
        Unknown,
        Install,
        Uninstall,
        Repair,
        DoNothing
    }

    public enum ComponentState
    {
        NotInstalled,
        Installed,
        Installing,
        Failed
    }
}
