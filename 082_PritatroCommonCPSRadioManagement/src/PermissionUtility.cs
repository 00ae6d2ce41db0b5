/*
 * Decides which errors from an add-permissions call reach the user. Any error that is not a
 * LegacyCommonException with the duplicate-permission code is thrown first. Duplicates are
 * tolerated unless nothing was added. For example, 3 requested, 1 duplicate and 2 added returns
 * quietly, while 1 requested and 1 duplicate throws that duplicate error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal static class PermissionUtility
{
private const int DuplicatePermissionErrorCode = 7554;

internal static void HandleAddPermissionsExceptions(List<IEntity> permissions, List<Exception> exceptions)
{
// A non-legacy exception, or a legacy one with any other error code, counts as unknown.
var unknownExceptions = exceptions.Where(x =>
{
var legacyException = x as LegacyCommonException;
return legacyException == null || legacyException.ErrorCode != DuplicatePermissionErrorCode;
}).ToList();
if (unknownExceptions.Count > 0)
{
throw unknownExceptions.First();
}

// Return exception which caused add operation failed
if (exceptions.Count > 0 && (permissions == null || permissions.Count == 0))
{
throw exceptions.First();
}
}
}
}
