/*
 * Rejects a permission entity name that is blank or reserved by throwing a LegacyCommonException
 * with a distinct error code for each case. A name that passes returns with no value and no side
 * effect.
 */
using Pritatro.Common;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Linq;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using ConfigurationPermission = Pritatro.CommonCPS.Server.EntityModel.ConfigurationPermission;
using RadioPermission = Pritatro.CommonCPS.Server.EntityModel.RadioPermission;
using RmWidePermission = Pritatro.CommonCPS.Server.EntityModel.RmWidePermission;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;
using CPSErrors = Pritatro.Common.LegacyCustomException.CommonErrorCode;
using System.Security.Claims;
using System.ServiceModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public static class CommonPermissionService
    {
        public static void ValidatePermissionEntity(string entity)
        {
            // Null, empty and whitespace-only names are caught first, so the reserved-name check
            // below never sees them.
            if (string.IsNullOrWhiteSpace(entity))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(CPSErrors.InvalidPermissionEntity);
            }

            // The comparison is ordinal and ignores case, so a name that differs from a reserved
            // entry only in letter case is still rejected.
            if (CommonDBConstants.AccessControl.AccessControlEntities.ReservedEntities.Any(x => string.Equals(x, entity, StringComparison.OrdinalIgnoreCase)))
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(CPSErrors.InvalidPermissionEntityReserved);
            }
        }
    }
}
