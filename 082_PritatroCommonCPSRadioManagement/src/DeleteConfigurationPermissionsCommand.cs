/*
 * Deletes the configuration permissions selected in a grid through a batch operation once the user
 * confirms. CanExecute enables the command for any non-empty IList. ExecuteCmd checks write access
 * and asks for confirmation with the item count. It returns true when the batch op was run and
 * false when the user declines.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class DeleteConfigurationPermissionsCommand : CommandBase
{
public override bool CanExecute(params object[] paras)
{
IList permissions = paras[0] as IList;

return (permissions != null && permissions.Count != 0);
}
protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("ConfigurationPermissions", "write");
ICollection permissions = paras[0] as ICollection;

// ToList forces the cast at once, so an item that is not a ConfigurationPermission throws before
// the dialog is shown.
IList<ConfigurationPermission> list = permissions.Cast<ConfigurationPermission>().ToList();

if (Interaction.ShowDeleteConfigurationPermissionsConfirmationDialog(permissions.Count))
{
DeleteConfigurationPermissionBatchOp batchOp = new DeleteConfigurationPermissionBatchOp(list);

ExecuteBatchOp(batchOp);
return true;
}

return false;
}
}
}
