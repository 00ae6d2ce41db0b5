using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the source of the command to re-load the main view Public Class.
    /// </summary>
    public class ReloadMainViewRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
