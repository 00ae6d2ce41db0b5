using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Leaving a Set was cancelled.
    /// </summary>
    public class LeavingSetCancelledEvent : CompositePresentationEvent<string>
    {
    }
}
