/*
 * Queues, for each selected configuration, a set of configuration permission entities built from
 * one role and a list of permission pairs, and hands each set to the configuration permission
 * service under the job container's GUID. The constructor stores the configurations as
 * SelectedItems and keeps the role and pairs. OnDoWork walks SelectedItems, checks for
 * cancellation before each one, builds the entities through CreateConfigurationPermissions and
 * reports a running count after each service call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using ConfigurationPermission = Pritatro.CommonCPS.Server.EntityModel.ConfigurationPermission;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class AddConfigurationPermissionsBatchOp : AbstractBatchOp<Configuration>
    {
        private readonly string _role;
        /// <summary>
        /// The Key of each pair becomes the Permission value of one entity, so three pairs give
        /// three entities per configuration.
        /// </summary>
        private readonly List<KeyValuePair<string, bool>> _permissions;

        public AddConfigurationPermissionsBatchOp(IList<Configuration> configurations, List<KeyValuePair<string, bool>> permissions, string role)
            : base(null)
        {
            SelectedItems = configurations;
            _permissions = permissions;
            _role = role;
        }

        public override JobType Type
        {
            get { return JobType.AddConfigurationPermissions; }
        }
        
        public override string JobName
        {
            get { return Resources.AddConfigurationPermissionsBatchJob; }
        }

        public override bool IsSafe => true;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int count = 0;
            var service = ServiceContainer.Instance.ConfigurationPermissionService;

            foreach (var configuration in SelectedItems)
            {
                // Cancellation is checked before each configuration, so configurations already
                // sent stay sent and the rest are skipped.
                if (CancellationPending)
                {
                    return;
                }

                var permissions = CreateConfigurationPermissions(configuration);
                service.AddConfigurationPermissions(JobContainerGuid, configuration.ID.GetValueOrDefault(), permissions);

                count++;
                // Progress is the number of configurations handled so far, for example 2 after the
                // second one.
                ReportProgress(count);
            }
        }
        
        /// <summary>
        /// Builds one entity per stored pair, all with the same role and this configuration's ID.
        /// An empty pair list gives an empty list, which is still passed to the service.
        /// </summary>
        private List<ConfigurationPermission> CreateConfigurationPermissions(Configuration configuration)
        {
            var permissions = new List<ConfigurationPermission>();
            foreach (var permissionPair in _permissions)
            {
                var permission = new ConfigurationPermission
                {
                    Role = _role,
                    ConfigurationUuid = configuration.ID,
                    Permission = permissionPair.Key
                };
                permissions.Add(permission);
            }

            return permissions;
        }
    }
}
