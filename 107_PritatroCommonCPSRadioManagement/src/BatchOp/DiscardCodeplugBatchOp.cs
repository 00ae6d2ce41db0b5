/*
 * Discards codeplug changes for a batch of radios in the background, one at a time, through the
 * radio service under the shared job container. A returned server radio is converted and pushed to
 * the view cache. A CommonException is recorded as a batch operation job finished with errors, and
 * the loop moves on, so failed radios still count toward progress.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DiscardCodeplugBatchOp : AbstractBatchOp<RadioBase>
    {
        public DiscardCodeplugBatchOp(List<RadioBase> radioList) : base(null)
        {
            SelectedItems = radioList;
        }

        public override JobType Type
        {
            get { return JobType.BatchDiscardCodeplugChanges; }
        }

        public override string JobName
        {
            get { return Resources.DiscardCodeplugChanges; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Business", "CI2008:UseBaseWorkerMethodsInDoWorkHandlers", Justification = "<Delegating By Design>")]
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // This counts the radios handled so far, successful or failed, and is the value passed
            // to ReportProgress.
            var exCount = 0;
            foreach (var model in SelectedItems)
            {
                // Checked before each radio, so stopping leaves earlier radios processed and later
                // ones untouched.
                if (CancellationPending)
                {
                    return;
                }
                // The service reference is kept for the error path, where it records the failed
                // job.
                var service = ServiceContainer.Instance.RadioService;
                try
                {
                    var serverRadio = ServiceContainer.Instance.RadioService.DiscardCodeplugChanges(JobContainerGuid,model);
                    if (serverRadio != null)
                    {
                        var radio = serverRadio.ToUiModel(true, false);
                        ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase>(){radio});
                    }

                }
                catch (CommonException ex)
                {
                    // The serial number identifies the radio in the error record, and Parameters
                    // stays null when the exception carries no extra data.
                    var job = new BatchOperationJob
                    {
                        JobDescription = model.SerialNumber,
                        ErrorCode = ex.ErrorCode,
                        ErrorMessage = ex.Message,
                        Parameters = ex.CommonExceptionData != null ? JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters) : null,
                        JobStatus = JobStatus.FINISHED_WITH_ERRORS,
                        JobContainerUuid = JobContainerGuid
                    };
                    service.AddBatchOperationJob(job);
                    ++exCount;
                    ReportProgress(exCount);
                    // continue skips the shared increment below, so a failed radio is counted
                    // once; a failure on the second radio still reports 2.
                    continue;
                }

                ++exCount;
                ReportProgress(exCount);
            }
        }
    }
}
