using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Select Warning Radios to Schedule Jobs Dialog Requested Event Public Class.
    /// </summary>
    public class ShowSelectWarningRadiostoScheduleJobsDialogRequestedEvent : CompositePresentationEvent<SelectWarningRadiostoScheduleJobContext>
    {
    }
}
