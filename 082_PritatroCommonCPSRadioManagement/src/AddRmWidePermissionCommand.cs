/*
 * Turns the resource and permission choices from an add dialog into RM-wide permission records for
 * one entity, sends them to the RM-wide permission service, and returns UI models of the records
 * the service added. CanExecute enables the command only when the entity text is non-blank, has no
 * validation error, and at least one resource and one permission are ticked. ExecuteCmd checks
 * write access, builds one record per pair, and passes the service's errors to PermissionUtility,
 * which may throw before any UI model is built. The added items are then pushed to the view cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using DbPermission = Pritatro.CommonCPS.Server.EntityModel.RmWidePermission;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class AddRmWidePermissionCommand : CommandBase
{
private readonly IServiceContainer _serviceContainer;

public AddRmWidePermissionCommand(IServiceContainer container = null)
{
// With no container passed in, the shared ServiceContainer.Instance is used for every later
// service call.
_serviceContainer = container ?? ServiceContainer.Instance;
}

public override bool CanExecute(params object[] paras)
{
// An argument of any other type makes the cast yield null, which disables the command.
var context = paras[0] as AddRmWidePermissionContext;
if (context == null)
{
return false;
}

if (!string.IsNullOrWhiteSpace(context.AddRmWidePermissionModel.Entity) &&
string.IsNullOrEmpty(context.AddRmWidePermissionModel.EntityError))
{
// Each selection maps an item to its ticked flag, so Any(x => x.Value) asks whether at least one
// box is ticked.
return context.AddRmWidePermissionModel.ResourceSelection.Any(x => x.Value) &&
context.AddRmWidePermissionModel.PermissionSelection.Any(x => x.Value);
}

return false;
}

protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("RmWidePermissions", "write");

var context = paras[0] as AddRmWidePermissionContext;
// Only ticked entries are kept, and only their keys are used when the records are built.
var resources = context.AddRmWidePermissionModel.ResourceSelection.Where(x => x.Value).ToList();
var permissions = context.AddRmWidePermissionModel.PermissionSelection.Where(x => x.Value).ToList();

// The result is the cross product of the two lists, so 2 resources and 3 permissions give 6
// records.
var dbPermissions = CreateRmWidePermissions(context.AddRmWidePermissionModel.Entity, resources, permissions);

List<Exception> errors;
var newPermissions = _serviceContainer.RmWidePermissionService.AddRmWidePermissions(dbPermissions, out errors);
// Errors other than duplicates are thrown here, and so is the first error when nothing was added.
// Duplicates alongside some successes pass silently, and only the added records go on.
PermissionUtility.HandleAddPermissionsExceptions(newPermissions.Cast<Server.EntityModel.IEntity>().ToList(), errors);

List<RmWidePermission> uiPermissions = new List<RmWidePermission>();
foreach (DbPermission permission in newPermissions)
{
uiPermissions.Add(ModelConverter.ToUiModel(permission));
}

if (uiPermissions!= null)
{
ViewCacheNotifier.NotifyViewCacheAddItems(uiPermissions);
}
return uiPermissions;
}

/// <summary>
/// Resources form the outer loop and permissions the inner one, so records come grouped by
/// resource. An empty list on either side gives an empty result.
/// </summary>
private static List<DbPermission> CreateRmWidePermissions(string entity,
List<KeyValuePair<string, bool>> resources, List<KeyValuePair<string, bool>> permissions)
{
List<DbPermission> result = new List<DbPermission>();
foreach (var resource in resources)
{
foreach (var permission in permissions)
{
DbPermission dbPermission = new DbPermission
{
Entity = entity,
Resource = resource.Key,
Permission = permission.Key
};
result.Add(dbPermission);
}
}

return result;
}
}
}
