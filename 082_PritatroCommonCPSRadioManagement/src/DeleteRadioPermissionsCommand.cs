/*
 * Deletes the radio permissions selected in a grid with a batch operation after a confirmation
 * dialog that shows their count. CanExecute needs a non-empty IList, and ExecuteCmd checks write
 * access first. It returns false when the user declines and true once the batch op has run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class DeleteRadioPermissionsCommand : CommandBase
{
public override bool CanExecute(params object[] paras)
{
IList permissions = paras[0] as IList;

return (permissions != null && permissions.Count != 0);
}
protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("RadioPermissions", "write");

ICollection permissions = paras[0] as ICollection;

// The cast runs eagerly here, so a wrong item type fails before the user is asked anything.
IList<RadioPermission> list = permissions.Cast<RadioPermission>().ToList();

if (Interaction.ShowDeleteRadioPermissionsConfirmationDialog(permissions.Count))
{
DeleteRadioPermissionBatchOp batchOp = new DeleteRadioPermissionBatchOp(list);

ExecuteBatchOp(batchOp);
return true;
}

return false;
}
}
}
