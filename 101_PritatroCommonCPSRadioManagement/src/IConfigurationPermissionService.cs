/*
 * Declares add, delete and CSV-import operations for configuration permissions. Each call carries
 * a job container Guid, and the interface also inherits IService.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IConfigurationPermissionService : IService
    {
        /// <summary>
        /// Takes a list of permissions and returns a list of the same element type.
        /// </summary>
        List<ConfigurationPermission> AddConfigurationPermissions(Guid jobContainerGuid, Guid configurationId, List<ConfigurationPermission> permissions);
        bool DeleteConfigurationPermission(Guid batchJobContainerUuid, ConfigurationPermission permission);
        void ImportConfigurationPermissionsFromCSV(Guid jobContainerGuid, List<ConfigurationPermission> permissions);
    }
}
