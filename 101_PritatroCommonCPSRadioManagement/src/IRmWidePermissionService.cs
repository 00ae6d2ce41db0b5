/*
 * Adds and batch-deletes RM-wide permissions; adding returns a list and collects exceptions in an
 * out list.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IRmWidePermissionService : IService
    {
        List<RmWidePermission> AddRmWidePermissions(List<RmWidePermission> permissions, out List<Exception> exceptions);

        bool DeleteRmWidePermission(Guid batchJobContainerUuid, RmWidePermission permission);
    }
}
