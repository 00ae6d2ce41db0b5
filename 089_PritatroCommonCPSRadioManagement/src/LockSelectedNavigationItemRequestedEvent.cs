using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Lock Selected Navigation Item Requested Event Public Class.
    /// </summary>
    public class LockSelectedNavigationItemRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
