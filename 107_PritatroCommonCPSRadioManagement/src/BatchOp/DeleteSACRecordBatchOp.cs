/*
 * Deletes the selected SAC records one at a time as a background batch job. Each record is passed
 * to the SAC record service, and only a successful delete removes the record's ID from the view
 * cache. Progress advances after every record, whether it succeeded or not, and cancellation stops
 * before the next record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DeleteSACRecordBatchOp : AbstractBatchOp<PCRManageSystemSACInfo>
    {
        public DeleteSACRecordBatchOp(IList<PCRManageSystemSACInfo> sacRecords)
        {
            SelectedItems = sacRecords;
        }
        public override JobType Type
        {
            get { return JobType.DELETE_SAC_RECORD_JOB; }
        }

        public override string JobName
        {
            get { return Pritatro.CommonCPS.ResourceRepository.Resources.DeleteSACRecordsBatchJob; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {

            int finishedCount = 0;
            foreach (PCRManageSystemSACInfo item in SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }
                // The service is looked up again for each record; if it is null, isSuccess stays
                // false and the record is only counted.
                ISacRecordService sacRecordService = ServiceContainer.Instance.SacRecordService;
                bool isSuccess = false;
                if (sacRecordService != null)
                {
                    isSuccess = sacRecordService.DeleteSACRecord(JobContainerGuid, item.ToServerModel());
                }
                if (isSuccess)
                {
                    // Uses ID.Value, so a record reaching this point with no ID would throw.
                    ViewCacheNotifier.NotifyViewCacheDeleteItems<PCRManageSystemSACInfo>(new List<Guid>() { item.ID.Value });
                }
                finishedCount++;
                ReportProgress(finishedCount);
            }
        }
    }
}
