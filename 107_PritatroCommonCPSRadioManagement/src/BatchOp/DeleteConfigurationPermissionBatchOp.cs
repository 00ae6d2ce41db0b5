/*
 * Deletes each selected configuration permission through the configuration permission service and
 * removes it from the view cache when the service reports success. OnDoWork stops on pending
 * cancellation and reports a running count after every item, whether or not it was deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ConfigurationPermission = Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationPermission;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DeleteConfigurationPermissionBatchOp : AbstractBatchOp<ConfigurationPermission>
    {
        public DeleteConfigurationPermissionBatchOp(IList<ConfigurationPermission> permissions)
            : base(null)
        {
            SelectedItems = permissions;
        }

        public override JobType Type
        {
            get { return JobType.DeleteConfigurationPermissions; }
        }

        public override string JobName
        {
            get { return Resources.DeleteConfigurationPermissionsBatchJob; }
        }

        public override bool IsSafe => true;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int count = 0;
            foreach (var item in SelectedItems)
            {
                if (CancellationPending)
                {
                    return;
                }

                // The service is fetched again for each item. If it is null, nothing is deleted
                // and the cache is left alone, but progress still advances.
                var service = ServiceContainer.Instance.ConfigurationPermissionService;
                bool isDeleted = false;
                if (service != null)
                {
                    // The UI model is converted to the server model before the call. The returned
                    // flag decides whether the cache is updated.
                    isDeleted = service.DeleteConfigurationPermission(JobContainerGuid, item.ToServerModel());
                }

                if (isDeleted)
                    ViewCacheNotifier.NotifyViewCacheDeleteItems<ConfigurationPermission>(new List<Guid> { item.ID.Value });

                count++;
                ReportProgress(count);
            }
        }
    }
}
