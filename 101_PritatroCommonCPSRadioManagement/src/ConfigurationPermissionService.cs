/*
 * Exposes configuration permission add, delete and CSV import as an instance service. Each call is
 * forwarded with its arguments unchanged to the server accessor held by ServiceBase. No checks or
 * transformations happen here, so any validation or failure comes from the accessor.
 */
using Pritatro.Common;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using System;
using System.Collections.Generic;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using ConfigurationPermission = Pritatro.CommonCPS.Server.EntityModel.ConfigurationPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class ConfigurationPermissionService : ServiceBase, IConfigurationPermissionService
    {
        /// <summary>
        /// The accessor passed here is the one that every method of this class calls through.
        /// </summary>
        public ConfigurationPermissionService(IServerAccessor serverAccessor) : base(serverAccessor) { }

        /// <summary>
        /// Returns whatever list the accessor returns for the given configuration and job
        /// container.
        /// </summary>
        public List<ConfigurationPermission> AddConfigurationPermissions(Guid jobContainerGuid, Guid configurationId, List<ConfigurationPermission> permissions)
        {
            return ServerAccessor.AddConfigurationPermissions(jobContainerGuid, configurationId, permissions);
        }

        public bool DeleteConfigurationPermission(Guid batchJobContainerUuid, ConfigurationPermission permission)
        {
            return ServerAccessor.DeleteConfigurationPermission(batchJobContainerUuid, permission);
        }

        public void ImportConfigurationPermissionsFromCSV(Guid jobContainerGuid, List<ConfigurationPermission> permissions)
        {
            ServerAccessor.ImportConfigurationPermissionsFromCSV(jobContainerGuid, permissions);
        }
    }
}
