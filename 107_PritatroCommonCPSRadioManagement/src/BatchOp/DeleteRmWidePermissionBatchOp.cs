/*
 * Deletes the selected RM-wide permissions in a batch job, one permission per step. For each one,
 * the shared RM-wide permission service receives the converted server model and this job's
 * container id. On a successful delete, the view cache is told to remove that ID. Cancellation is
 * honoured between permissions, and progress counts every permission handled.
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
    public class DeleteRmWidePermissionBatchOp : AbstractBatchOp<RmWidePermission>
    {
        public DeleteRmWidePermissionBatchOp(IList<RmWidePermission> permissions)
            : base(null)
        {
            // SelectedItems becomes the caller's list itself, and it drives the loop in OnDoWork.
            this.SelectedItems = permissions;
        }

        public override JobType Type
        {
            get { return JobType.DeleteRmWidePermission; }
        }

        public override string JobName
        {
            get { return Resources.DeleteRmWidePermissionsBatchJob; }
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Example: with five permissions and a cancel request arriving after the third,
            // progress is reported as 1, 2, 3 and then OnDoWork returns.
            int progress = 0;
            foreach (RmWidePermission item in this.SelectedItems)
            {
                if (this.CancellationPending)
                {
                    return;
                }
                else
                {
                    Pritatro.CommonCPS.RadioManagement.SharedServices.IRmWidePermissionService rmWidePermissionService = Pritatro.CommonCPS.RadioManagement.SharedServices.ServiceContainer.Instance.RmWidePermissionService;
                    bool isSuccess = false;
                    // If the service is unavailable, isSuccess stays false for that permission and
                    // the loop moves on.
                    if(rmWidePermissionService != null)
                    {
                        isSuccess = rmWidePermissionService.DeleteRmWidePermission(this.JobContainerGuid, ModelConverter.ToServerModel(item));
                    }
                    if (isSuccess)
                    {
                        // Only the current item's ID is sent, so the view cache is updated once
                        // per successful delete.
                        ViewCacheNotifier.NotifyViewCacheDeleteItems<RmWidePermission>(new List<Guid> { item.ID.Value });
                    }
                    progress++;
                    this.ReportProgress(progress);
                }
            }
        }
    }
}
