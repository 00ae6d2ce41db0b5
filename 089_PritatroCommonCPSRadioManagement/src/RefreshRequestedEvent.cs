using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the source of Refresh Requested associated events Public Class.
    /// </summary>
    public class RefreshRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
