using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Reload Resource Requested Event Public Class.
    /// </summary>
    public class ReloadResourceRequestedEvent : CompositePresentationEvent<string>
    {
    }
}
