/*
 * Adds permissions for one entity to the shareable sets whose UUIDs the context carries, by
 * handing the ticked permissions to a batch operation. CanExecute needs a non-blank entity with no
 * error and at least one ticked permission. ExecuteCmd checks modify access on shareable-set
 * permissions, then builds and runs the batch op.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class AddShareableSetPermissionsCommand : CommandBase
{
public override bool CanExecute(params object[] paras)
{
var context = paras[0] as AddShareableSetPermissionsContext;
if (context == null)
{
return false;
}

if (!string.IsNullOrWhiteSpace(context.AddShareableSetPermissionsModel.Entity) &&
string.IsNullOrEmpty(context.AddShareableSetPermissionsModel.EntityError))
{
return context.AddShareableSetPermissionsModel.PermissionSelection.Any(x => x.Value);
}

return false;
}

protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForShareableSetResource("ShareableSetPermissions", "modify");

var context = paras[0] as AddShareableSetPermissionsContext;
// These UUIDs come from the context as they are; this command does not check them.
List<Guid> selectedUuids = context.SetEntitiesUuids;
var permissions = context.AddShareableSetPermissionsModel.PermissionSelection.Where(x => x.Value).ToList();
string entity = context.AddShareableSetPermissionsModel.Entity;

var addPermissionBatchOp = new AddShareableSetPermissionsBatchOp(selectedUuids, permissions, entity);

ExecuteBatchOp(addPermissionBatchOp);
// True is returned once ExecuteBatchOp returns and does not carry the batch op's results.
return true;
}
}
}
