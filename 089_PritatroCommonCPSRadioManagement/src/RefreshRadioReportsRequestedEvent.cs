using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event Name: RefreshRadioReportsRequestedEvent.
    /// This represents the Refresh RadioReports Requested Event Public Class.
    /// </summary>
    public class RefreshRadioReportsRequestedEvent:CompositePresentationEvent<object>
    {
    }
}
