using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Jump to the Radio Reports Requested Event Public Class.
    /// </summary>
    public class GoToRadioReportsRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
