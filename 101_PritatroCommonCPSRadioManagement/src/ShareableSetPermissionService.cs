/*
 * Forwards shareable set permission add, delete and CSV import to the server accessor held by
 * ServiceBase, with each call passing its arguments through unchanged.
 */
using Pritatro.Common;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using System;
using System.Collections.Generic;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class ShareableSetPermissionService : ServiceBase, IShareableSetPermissionService
    {
        public ShareableSetPermissionService(IServerAccessor serverAccessor) : base(serverAccessor) { }

        /// <summary>
        /// The set identifier and job container identifier go straight to the accessor, and its
        /// returned list is handed back as is.
        /// </summary>
        public List<ShareableSetPermission> AddShareableSetPermissions(Guid jobContainerGuid, Guid setId, List<ShareableSetPermission> permissions)
        {
            return ServerAccessor.AddShareableSetPermissions(jobContainerGuid, setId, permissions);
        }

        /// <summary>
        /// Returns the accessor's boolean for the delete unchanged.
        /// </summary>
        public bool DeleteShareableSetPermission(Guid batchJobContainerUuid, ShareableSetPermission permission)
        {
            return ServerAccessor.DeleteShareableSetPermission(batchJobContainerUuid, permission);
        }
        /// <summary>
        /// Unlike the radio import, this import carries a batch job container identifier along with
        /// the permissions.
        /// </summary>
        public void ImportShareableSetPermissionsFromCSV(Guid batchJobContainerGuid, List<ShareableSetPermission> permissions)
        {
            ServerAccessor.ImportShareableSetPermissionsFromCSV(batchJobContainerGuid, permissions);
        }
    }
}
