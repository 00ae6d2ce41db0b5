/*
 * Deletes a list of IP program systems one at a time as a background batch job, through the shared
 * IP program system service. OnDoWork converts each UI item to its server model and asks the
 * service to delete it under this job's container id. When the delete succeeds, it tells the view
 * cache to drop that item's ID. Progress is the running count of items handled, whether or not the
 * delete succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DeleteIPProgramSystemBatchOp : AbstractBatchOp<IPProgramSystem>
    {
        /// <summary>
        /// The caller's list is stored as SelectedItems without copying, and OnDoWork walks that
        /// same list.
        /// </summary>
        public DeleteIPProgramSystemBatchOp(IList<IPProgramSystem> systems) : base(null)
        {
            this.SelectedItems = systems;
        }

        public override JobType Type
        {
            get { return JobType.DeleteIPProgramSystem; }
        }

        public override string JobName
        {
            get { return Resources.DeleteIPProgramSystemsBatchJob; }
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int progress = 0;
            foreach (IPProgramSystem item in this.SelectedItems)
            {
                // Cancellation is checked before each item, so items already deleted stay deleted
                // and the remaining ones are not touched.
                if (this.CancellationPending)
                {
                    return;
                }
                else
                {
                    Pritatro.CommonCPS.RadioManagement.SharedServices.IIpProgramSystemService ipProgramSystemService = Pritatro.CommonCPS.RadioManagement.SharedServices.ServiceContainer.Instance.IpProgramSystemService;
                    bool isSuccess = false;
                    // With no service registered, the item counts as not deleted: the view cache
                    // is left alone, but progress still advances.
                    if (ipProgramSystemService != null)
                    {
                        isSuccess = ipProgramSystemService.DeleteIPProgramSystem(this.JobContainerGuid, ModelConverter.ToServerModel(item));
                    }
                    if (isSuccess)
                    {
                        ViewCacheNotifier.NotifyViewCacheDeleteItems<IPProgramSystem>(new List<Guid> { item.ID.Value });
                    }
                    progress++;
                    this.ReportProgress(progress);
                }
            }
        }
    }
}
