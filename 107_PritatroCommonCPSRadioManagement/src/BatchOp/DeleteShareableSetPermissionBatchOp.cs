/*
 * Deletes a caller-supplied list of shareable set permissions as a background batch job, one item
 * at a time. Each permission is converted to the server model and sent to the permission service
 * under the job's container GUID. Only items the service reports as deleted are removed from the
 * view cache, and progress advances after every item either way.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using ShareableSetPermission = Pritatro.CommonCPS.RadioManagement.UIModels.ShareableSetPermission;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DeleteShareableSetPermissionBatchOp : AbstractBatchOp<ShareableSetPermission>
    {

        public DeleteShareableSetPermissionBatchOp(IList<ShareableSetPermission> permissions)
            : base(null)
        {
           
            // The base constructor receives null, so this assignment is what OnDoWork iterates.
            this.SelectedItems = permissions;
           
        }
      
        public override Pritatro.CommonCPS.Server.CommonDBConstants.JobType Type
        {
            get
            {
                return CommonDBConstants.JobType.DELETE_SHAREABLESET_PERMISSIONS;
            }
        }

        public override string JobName
        {
            get { return Resources.DeleteShareableSetPermissionsBatchJob; }
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {

            int ProcessedCount = 0;
            foreach (ShareableSetPermission permission in this.SelectedItems)
            {
                // Cancellation is checked before each item, so items already handled stay deleted
                // and the rest are skipped.
                if (CancellationPending)
                    return;

                SharedServices.IShareableSetPermissionService shareableSetPermissionService = ServiceContainer.Instance.ShareableSetPermissionService;

                bool deleted = false;
                // With no service registered, deleted stays false: the item is not removed from
                // the view but still counts toward progress.
                if (shareableSetPermissionService != null)
                {
                    deleted = shareableSetPermissionService.DeleteShareableSetPermission(JobContainerGuid, ModelConverter.ToServerModel(permission));
                }
                // notify presentation layer to clean up deleted item, only if deleted in DB successfully
                if (deleted)
                {
                    // Requires permission.ID to hold a value; the view cache is told by ID which
                    // row to drop.
                    ViewCacheNotifier.NotifyViewCacheDeleteItems<ShareableSetPermission>(new List<Guid> { permission.ID.Value });
                   
                }

                
                ProcessedCount++;
                // Progress counts items handled, not items deleted: with three items where the
                // second fails, the reports are 1, 2, 3.
                ReportProgress(ProcessedCount);
            }
        }        
    }
}
