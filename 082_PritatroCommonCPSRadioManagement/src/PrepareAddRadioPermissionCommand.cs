/*
 * Checks write access on radio permissions, then shows a notification dialog with the
 * radio-permission add content and title and returns true. The command is always enabled.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class PrepareAddRadioPermissionCommand : CommandBase
{
public override bool CanExecute(params object[] paras)
{
return true;
}

protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("RadioPermissions", "write");

InteractionFactory.GetInstance().ShowNotificationDialog(Resources.RMC_RadioPermissionViewAdd_Content, Resources.RMC_RadioPermissionViewAdd_Title);
return true;
}
}
}
