/*
 * Queues, for each selected shareable set GUID, a set of shareable set permission entities built
 * from one role and a list of permission pairs, and hands each set to the shareable set permission
 * service under the job container's GUID. The selected items are the set GUIDs themselves, so no
 * model lookup is needed. OnDoWork stops on pending cancellation and reports a running count after
 * each set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class AddShareableSetPermissionsBatchOp : AbstractBatchOp<Guid>
    {
        private readonly string _role;
        private readonly List<KeyValuePair<string, bool>> _permissions;

        /// <summary>
        /// The GUID list becomes SelectedItems directly, and each GUID is both the service key and
        /// the SetUuid of the entities built for it.
        /// </summary>
        public AddShareableSetPermissionsBatchOp(IList<Guid> SetEntitiesIds, List<KeyValuePair<string, bool>> permissions, string role)
            : base(null)
        {
            SelectedItems = SetEntitiesIds;
            _permissions = permissions;
            _role = role;
        }

        public override JobType Type
        {
            get { return JobType.AddShareableSetPermissions; }
        }
        
        public override string JobName
        {
            get { return Resources.AddShareableSetPermissionsBatchJob; }
        }

        public override bool IsSafe => true;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int count = 0;
            var service = ServiceContainer.Instance.ShareableSetPermissionService;

            foreach (var item in SelectedItems)
            {
                // Checked before each set, so sets already handled keep their permissions after
                // cancellation.
                if (CancellationPending)
                {
                    return;
                }
                
                var permissions = CreateShareableSetPermissions(item);
                service.AddShareableSetPermissions(JobContainerGuid, item, permissions);

                count++;
                ReportProgress(count);
            }
        }

        /// <summary>
        /// Makes one entity per pair Key, all with the stored role and the given set GUID. With no
        /// pairs the list is empty but still sent.
        /// </summary>
        private List<ShareableSetPermission> CreateShareableSetPermissions(Guid ShareableSetUuid)
        {
            var permissions = new List<ShareableSetPermission>();
            foreach (var permissionPair in _permissions)
            {
                var permission = new ShareableSetPermission
                {
                    Role = _role,
                    SetUuid = ShareableSetUuid,
                    Permission = permissionPair.Key
                };
                permissions.Add(permission);
            }

            return permissions;
        }


    }
}
