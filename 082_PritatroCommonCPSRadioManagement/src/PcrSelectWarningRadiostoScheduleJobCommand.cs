/*
 * Runs schedule-job work for PCR radios by building a PCRScheduleJobBatchOp over the given context
 * and passing it to the base command's RunOperationWrapper.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrSelectWarningRadiostoScheduleJobCommand : SelectWarningRadiostoScheduleJobCommand
    {
        protected override void ExecBatchOP(ScheduleJobContext context)
        {
            var pcrscheduleJobProcessInfo = new PCRScheduleJobBatchOp(context);
            RunOperationWrapper(context, pcrscheduleJobProcessInfo);
        }
    }
}
