using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Reload Set Requested Event Public Class.
    /// </summary>
    public class ReloadSetRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
