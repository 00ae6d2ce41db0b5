/*
 * Forwards radio permission add, delete, import and access checks to the server accessor kept by
 * ServiceBase, passing arguments through untouched.
 */
using Pritatro.Common;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using System;
using System.Collections.Generic;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using RadioPermission = Pritatro.CommonCPS.Server.EntityModel.RadioPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class RadioPermissionService : ServiceBase, IRadioPermissionService
    {
        public RadioPermissionService(IServerAccessor serverAccessor) : base(serverAccessor) { }

        public List<RadioPermission> AddRadioPermissions(Guid jobContainerGuid, Guid radioId, List<RadioPermission> permissions)
        {
            return ServerAccessor.AddRadioPermissions(jobContainerGuid, radioId, permissions);
        }

        public bool DeleteRadioPermission(Guid batchJobContainerUuid, RadioPermission permission)
        {
            // The boolean result is the accessor's own, returned as is.
            return ServerAccessor.DeleteRadioPermission(batchJobContainerUuid, permission);
        }
        /// <summary>
        /// Delegates to the accessor's radio-specific access check, so the answer comes wholly from
        /// the accessor for the given entities, resource name and operation.
        /// </summary>
        public bool HasAccessForResource(List<string> entities, string resourceName, string operation)
        {
            return ServerAccessor.HasAccessForRadioResource(entities, resourceName, operation);
        }

        /// <summary>
        /// Unlike the add and delete calls, this import takes no job container identifier and
        /// passes only the permission list.
        /// </summary>
        public void ImportRadioPermissionsFromCSV(List<RadioPermission> permissions)
        {
            ServerAccessor.ImportRadioPermissionsFromCSV(permissions);
        }
    }
}
