using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Refresh Details View Requested Event Public Class.
    /// </summary>
    public class RefreshDetailsViewRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
