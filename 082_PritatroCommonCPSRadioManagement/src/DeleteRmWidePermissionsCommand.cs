/*
 * Deletes selected RM-wide permissions after a write-access check and a confirmation dialog
 * showing their count. CanExecute needs a non-empty IList. On confirmation a batch op receives the
 * items cast to RmWidePermission and true is returned; declining returns false.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class DeleteRmWidePermissionsCommand : CommandBase
{
public override bool CanExecute(params object[] paras)
{
IList permissions = paras[0] as IList;

return (permissions != null && permissions.Count != 0);
}
protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("RmWidePermissions", "write");

ICollection permissions = paras[0] as ICollection;

// ToList makes the cast happen here, so a foreign item type throws before the dialog opens.
IList<RmWidePermission> list = permissions.Cast<RmWidePermission>().ToList();

if (Interaction.ShowDeleteRmWidePermissionsConfirmationDialog(permissions.Count))
{
DeleteRmWidePermissionBatchOp batchOp = new DeleteRmWidePermissionBatchOp(list);

ExecuteBatchOp(batchOp);
return true;
}

return false;
}
}
}
