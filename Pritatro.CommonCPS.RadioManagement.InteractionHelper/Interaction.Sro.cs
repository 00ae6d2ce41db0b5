/*
 * Shows the warning dialog for radios before jobs are scheduled, and returns true unless the
 * subscribed view marked the context as cancelled.
 */
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial class Interaction
    {
        public bool ShowSelectWarningRadiostoScheduleJobDialog(SelectWarningRadiostoScheduleJobContext context)
        {
            _eventAggregator.GetEvent<ShowSelectWarningRadiostoScheduleJobsDialogRequestedEvent>().Publish(context);
            return !context.IsCancelled;
        }
    }
}
