/*
 * Adds RM-wide permissions one at a time through the server accessor and collects each failure
 * instead of stopping. Deletes are forwarded unchanged.
 */
using System;
using Pritatro.Common;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using System.Collections.Generic;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using RmWidePermission = Pritatro.CommonCPS.Server.EntityModel.RmWidePermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class RmWidePermissionService : ServiceBase, IRmWidePermissionService
    {
        public RmWidePermissionService(IServerAccessor serverAccessor) : base(serverAccessor) { }

        /// <summary>
        /// Partial success is expected here. With three permissions where the second one throws,
        /// the result holds the two added permissions in input order and exceptions holds one.
        /// </summary>
        public List<RmWidePermission> AddRmWidePermissions(List<RmWidePermission> permissions, out List<Exception> exceptions)
        {
            List<RmWidePermission> newPermissions = new List<RmWidePermission>();
            // This is assigned before the loop so the out parameter is set even when the input
            // list is empty, in which case both lists come back empty.
            exceptions = new List<Exception>();
            foreach (RmWidePermission p in permissions)
            {
                try
                {
                    newPermissions.Add(ServerAccessor.AddRmWidePermission(p));
                }
                catch(Exception e)
                {
                    exceptions.Add(e);
                }
            }
            return newPermissions;
        }

        public bool DeleteRmWidePermission(Guid batchJobContainerUuid, RmWidePermission permission)
        {
            return ServerAccessor.DeleteRmWidePermission(batchJobContainerUuid, permission);
        }
    }
}
