/*
 * Deletes the selected TGSA records in batches as a background job, sizing batches so the work
 * takes about 80 service calls. Each batch goes to the TGSA record service in one call, and the
 * IDs of the records it returns are removed from the view cache. Progress adds the batch size
 * after each call, and cancellation is checked before each batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DeleteTGSARecordBatchOp : AbstractBatchOp<PCRManageSystemTGSAInfo>
    {
        public DeleteTGSARecordBatchOp(IList<PCRManageSystemTGSAInfo> tgsaRecords)
        {
            SelectedItems = tgsaRecords;
        }
        public override JobType Type
        {
            get { return JobType.DELETE_TGSA_RECORD_JOB; }
        }

        public override string JobName
        {
            get { return Pritatro.CommonCPS.ResourceRepository.Resources.DeleteTGSARecordsBatchJob; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            if (CancellationPending)
            {
                return;
            }
            int finishedCount = 0;
            // Integer division: 400 items give a step of 5 (80 batches), 170 give 2 (85 batches),
            // and under 80 give 0, raised to 1 below.
            int step = SelectedItems.Count / 80;
            if(step==0)
            {
                step = 1;
            }
            int i = 0;
            ITgsaRecordService service = ServiceContainer.Instance.TgsaRecordService;
            // With no service, nothing is deleted and no progress is reported.
            if (service!=null)
            {
                var pageItems = SelectedItems.Skip(step * i).Take(step).ToList();
                 while (pageItems.Any())
                {
                     if (CancellationPending)
                    {
                        return;
                    }
                    // Only records the service returns are removed from the cache, so records it
                    // did not delete stay visible.
                    List<TGSARecord> deletedRecords = service.DeleteTGSARecords(JobContainerGuid, pageItems.ConvertAll(x => x.ToServerModel()));
                    if (deletedRecords != null)
                    {
                        ViewCacheNotifier.NotifyViewCacheDeleteItems<PCRManageSystemTGSAInfo>(deletedRecords.ConvertAll(x => x.ToUiModel()).Select(x => x.ID.Value).ToList());
                    }
                    i++;
                    // Counts the whole batch, even if fewer records came back.
                    finishedCount += pageItems.Count;
                    ReportProgress(finishedCount);

                    // Skip and Take on the next page index end the loop once a page comes back
                    // empty.
                    pageItems = SelectedItems.Skip(step * i).Take(step).ToList();
                }
            }
        }
    }
}
