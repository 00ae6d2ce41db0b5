using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Represents the event for Request Focus Main Module .
    /// </summary>
    public class FocusMainModuleRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
