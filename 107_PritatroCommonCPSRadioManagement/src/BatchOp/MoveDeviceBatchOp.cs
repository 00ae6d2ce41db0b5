/*
 * Moves each selected radio to a target group through the device service, one radio at a time, as
 * a background batch job. Every radio is converted to its server model and sent with the job
 * container GUID and either the target group or null. A returned summary is converted back and
 * sent to the view cache as an update. A CommonException is stored as a failed BatchOperationJob
 * keyed by the radio's serial number. Progress is reported once per radio on both paths, and
 * cancellation is checked before each radio.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class MoveDeviceBatchOp : AbstractBatchOp<RadioBase>
    {
        /// <summary>
        /// The group passed to the service for every radio; it is replaced by null when it, or its
        /// ID, is null.
        /// </summary>
        private readonly Group TargetGroup;

        /// <summary>
        /// ctor.
        /// </summary>
        public MoveDeviceBatchOp(IList<RadioBase> devices, Group targetGroup)
            : base(null)
        {
            // These are the radios that OnDoWork walks in order.
            SelectedItems = devices;
            TargetGroup = targetGroup;
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        public override JobType Type
        {
            get { return JobType.MoveDevice; }
        }

        public override string JobName
        {
            get { return Resources.MoveDevicesJobName; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int processedCount = 0;
            bool offline = false;
            foreach (RadioBase radio in SelectedItems)
            {
                // This is for cancel.
                if (CancellationPending)
                {
                    // Returning here leaves the rest of the radios unmoved and records no jobs for
                    // them.
                    return;
                }

                if (offline)
                {
                    return;
                }

                // The same service instance makes the move call and, on failure, records the
                // failed job.
                IDeviceService radioService = ServiceContainer.Instance.RadioService;
                RadioSummaryDTO summaryDto = null;
                try
                {
                    // A Group whose ID is null is handled the same as no group at all, and null is
                    // passed to the service.
                    if (TargetGroup != null && TargetGroup.ID != null)
                    {
                        summaryDto = radioService.MoveDeviceToGroupBatch(JobContainerGuid, ModelConverter.ToServerModel(radio), TargetGroup);
                    }
                    else
                    {
                        summaryDto = radioService.MoveDeviceToGroupBatch(JobContainerGuid, ModelConverter.ToServerModel(radio), null);
                    }

                    // A null summary means no view cache update, but the radio still counts as
                    // processed.
                    if (summaryDto != null)
                    {
                        RadioBase ret = ModelConverter.ToUiModel(summaryDto, true, false);
                        ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase> { ret });
                    }
                }
                catch (CommonException commonException)
                {
                    // The serial number identifies which radio failed in the stored job.
                    BatchOperationJob job = new BatchOperationJob
                    {
                        JobDescription = radio.SerialNumber,
                        ErrorCode = commonException.ErrorCode,
                        ErrorMessage = commonException.Message
                    };
                    if (commonException.CommonExceptionData != null)
                    {
                        job.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(commonException.CommonExceptionData.Paramters);
                    }
                    job.JobStatus = JobStatus.Failure;
                    job.JobContainerUuid = JobContainerGuid;
                    radioService.AddBatchOperationJob(job);
                    // The failure path counts and reports progress itself and then continues, so
                    // the shared increment below is skipped and each radio is counted exactly
                    // once.
                    ++processedCount;
                    ReportProgress(processedCount);
                    continue;
                }

                // Success path: after the second radio, for example, ReportProgress receives 2.
                ++processedCount;
                ReportProgress(processedCount);
            }
        }
    }
}
