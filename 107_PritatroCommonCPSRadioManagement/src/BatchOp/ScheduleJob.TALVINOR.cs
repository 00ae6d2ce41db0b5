/*
 * Builds scheduled jobs for one radio family, carrying the switchover delay and the suppression
 * flag taken from the context at construction into every job request.
 */
namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using Pritatro.CommonCPS.Server.EntityModel;
    using UIModels;
    using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;

    public class PCRScheduleJobBatchOp : ScheduleJobBatchOp
    {
        private readonly int delayTime;
        private readonly bool suppression;

        public PCRScheduleJobBatchOp(ScheduleJobContext context)
            : base(context)
        {
            this.JobType = Enum2Enum.ConverterUiJobTypeToServerJobType(context.Type, context.TypeWriteNoSwitchover);
            this.delayTime = context.SwitchoverTimer;
            this.suppression = context.SuppressARSAfterSwitchover;
        }

        protected override JobRequest CreateJobRequest(Radio radio, SecurityFieldRequest updatedCP)
        {
            var jobRequest = this.PrepareJobRequest(radio, updatedCP).SetMatrixRRPJob(radio, this.delayTime, this.suppression).Build();

            // ConnectionMethod is a bit set; a job with the USB or local-IP bit set is also passed
            // to local RRP validation before it is returned.
            if ((jobRequest.ConnectionMethod & (long)JobConnectionMethod.Usb) > 0 || (jobRequest.ConnectionMethod & (long)JobConnectionMethod.IpLocal) > 0)
            {
                this.LocalService.ValidateRRPJob(radio, jobRequest);
            }

            return jobRequest;
        }
    }
}
