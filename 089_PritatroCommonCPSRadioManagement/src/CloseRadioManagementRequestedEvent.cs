using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Close Radio Management Requested Event Public Class.
    /// </summary>
    public class CloseRadioManagementRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
