using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial interface IInteraction
    {
        /// <summary>
        /// Shows the radios that have a warning for the job to schedule; true when the user goes on.
        /// </summary>
        bool ShowSelectWarningRadiostoScheduleJobDialog(SelectWarningRadiostoScheduleJobContext context);
    }
}
