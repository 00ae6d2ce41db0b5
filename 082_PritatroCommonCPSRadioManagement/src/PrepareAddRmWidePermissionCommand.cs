/*
 * Opens the add-RM-wide-permission dialog after a write-access check. Its context lists every key
 * resource and every key permission unticked. There is no CanExecute override, so the base class
 * decides when the command is enabled.
 */
using System.Linq;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class PrepareAddRmWidePermissionCommand : CommandBase
{
protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("RmWidePermissions", "write");

IInteraction interaction = InteractionFactory.GetInstance();
// With every flag false, AddRmWidePermissionCommand.CanExecute stays false until at least one
// resource and one permission are ticked and a valid entity is entered.
var request = new AddRmWidePermissionContext()
{
AddRmWidePermissionModel = new AddRmWidePermissionModel
{
ResourceSelection = CommonDBConstants.AccessControl.AccessControlResources.KeyResources.ToDictionary(x => x, x => false),
PermissionSelection = CommonDBConstants.AccessControl.AccessControlPermissions.KeyPermissions.ToDictionary(x => x, x => false),
Validator = new AddPermissionCommonContextValidator()
}
};
request.AddRmWidePermissionModel.CleanErrors();
interaction.ShowAddRmWidePermissionDialog(request);
return true;
}
}
}
