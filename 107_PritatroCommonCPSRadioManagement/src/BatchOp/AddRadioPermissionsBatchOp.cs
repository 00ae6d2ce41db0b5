/*
 * Queues, for each selected radio, a set of radio permission entities built from one role and a
 * list of permission pairs, and passes each set to the radio permission service with the radio's
 * DeviceUuid and the job container's GUID. OnDoWork walks SelectedItems, stops when cancellation
 * is pending, builds the entities through CreateRadioPermissions and reports a running count after
 * each radio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RadioPermission = Pritatro.CommonCPS.Server.EntityModel.RadioPermission;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class AddRadioPermissionsBatchOp : AbstractBatchOp<RadioBase>
    {
        private readonly string _role;
        private readonly List<KeyValuePair<string, bool>> _permissions;

        public AddRadioPermissionsBatchOp(IList<RadioBase> radios, List<KeyValuePair<string, bool>> permissions, string role)
            : base(null)
        {
            SelectedItems = radios;
            _permissions = permissions;
            _role = role;
        }

        public override JobType Type
        {
            get { return JobType.AddRadioPermissions; }
        }
        
        public override string JobName
        {
            get { return Resources.AddRadioPermissionsBatchJob; }
        }

        public override bool IsSafe => true;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int count = 0;
            var service = ServiceContainer.Instance.RadioPermissionService;

            foreach (var item in SelectedItems)
            {
                // Checked before each radio, so a cancelled job keeps the permissions already
                // added and skips the rest.
                if (CancellationPending)
                {
                    return;
                }
                
                var permissions = CreateRadioPermissions(item);
                service.AddRadioPermissions(JobContainerGuid, item.DeviceUuid, permissions);

                count++;
                // The count equals the radios sent so far, for example 4 after the fourth.
                ReportProgress(count);
            }
        }

        /// <summary>
        /// The stored role goes into Entity, not into a Role field, and each entity is tied to the
        /// radio by SerialNumber while the service call uses DeviceUuid. One entity is made per
        /// pair Key.
        /// </summary>
        private List<RadioPermission> CreateRadioPermissions(RadioBase item)
        {
            var permissions = new List<RadioPermission>();
            foreach (var permissionPair in _permissions)
            {
                var permission = new RadioPermission
                {
                    Entity = _role,
                    SerialNumber = item.SerialNumber,
                    Permission = permissionPair.Key
                };
                permissions.Add(permission);
            }

            return permissions;
        }
    }
}
