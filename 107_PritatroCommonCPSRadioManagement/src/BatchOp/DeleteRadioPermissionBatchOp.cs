/*
 * Removes the given radio permissions one by one as a batch job. Each permission is converted to
 * its server model and passed to the shared radio permission service under this job's container
 * id. Only a successful delete removes the permission's ID from the view cache. The progress count
 * grows by one per permission handled.
 */
namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    public class DeleteRadioPermissionBatchOp : AbstractBatchOp<RadioPermission>
    {
        public DeleteRadioPermissionBatchOp(IList<RadioPermission> permissions)
            : base(null)
        {
            // SelectedItems holds the caller's own list reference, and OnDoWork iterates it
            // directly.
            this.SelectedItems = permissions;
        }

        public override JobType Type
        {
            get { return JobType.DeleteRadioPermission; }
        }

        public override string JobName
        {
            get { return Resources.DeleteRadioPermissionsBatchJob; }
        }

        public override bool IsSafe
        {
            get { return true; }
        }
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int progress = 0;
            foreach (RadioPermission item in this.SelectedItems)
            {
                // A cancel request stops the loop before the next permission; earlier deletions
                // are kept.
                if (this.CancellationPending)
                {
                    return;
                }
                else
                {
                    // The service is read from the ServiceContainer singleton again for every
                    // permission rather than once per run.
                    Pritatro.CommonCPS.RadioManagement.SharedServices.IRadioPermissionService radioPermissionService = Pritatro.CommonCPS.RadioManagement.SharedServices.ServiceContainer.Instance.RadioPermissionService;
                    bool isSuccess = false;
                    if(radioPermissionService != null)
                    {
                        isSuccess = radioPermissionService.DeleteRadioPermission(this.JobContainerGuid, ModelConverter.ToServerModel(item));
                    }
                    // A false result, or a missing service, leaves the cached permission visible.
                    if (isSuccess)
                    {
                        ViewCacheNotifier.NotifyViewCacheDeleteItems<RadioPermission>(new List<Guid> { item.ID.Value });
                    }
                    // Failed deletes still count, so the last value reported equals the number of
                    // permissions visited.
                    progress++;
                    this.ReportProgress(progress);
                }
            }
        }
    }
}
