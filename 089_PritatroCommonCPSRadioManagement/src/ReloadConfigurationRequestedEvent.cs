using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Reload Configuration Requested Event Public Class.
    /// </summary>
    public class ReloadConfigurationRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
