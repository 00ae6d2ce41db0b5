using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Go to Radio Details Requested Event Public Class.
    /// </summary>
    public class GoToRadioDetailsRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
