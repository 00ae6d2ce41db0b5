using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Schedule Jobs Dialog Requested Event Public Class.
    /// </summary>
    public class ShowScheduleJobsDialogRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
