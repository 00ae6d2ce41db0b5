/*
 * Opens the add-radio-permissions dialog for the radios selected in a grid. CanExecute needs a
 * non-empty IList. ExecuteCmd checks write access and casts each item to RadioBase. It then builds
 * a context whose permission selection lists every radio permission constant unticked, with a
 * validator attached. Errors are cleared before the dialog is shown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class PrepareAddRadioPermissionsCommand : CommandBase
{
public override bool CanExecute(params object[] paras)
{
IList radios = paras[0] as IList;

return (radios != null && radios.Count != 0);
}
protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("RadioPermissions", "write");

// An item that is not a RadioBase throws here, before any dialog opens.
List<RadioBase> radios = (paras[0] as ICollection).Cast<RadioBase>().ToList();

IInteraction interaction = InteractionFactory.GetInstance();
// ToDictionary throws if the permission constants hold a duplicate, since each becomes a key.
var request = new AddRadioPermissionsContext()
{
AddRadioPermissionsModel = new AddRadioPermissionsModel
{
PermissionSelection = CommonDBConstants.AccessControl.AccessControlPermissions.RadioPermissions.ToDictionary(x => x, x => false),
Validator = new AddPermissionCommonContextValidator()
},
Radios = radios
};
request.AddRadioPermissionsModel.CleanErrors();
interaction.ShowAddRadioPermissionsDialog(request);
return true;
}
}
}
