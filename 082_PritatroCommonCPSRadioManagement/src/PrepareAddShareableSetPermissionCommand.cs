/*
 * Checks modify access on shareable-set permissions, then shows a notification dialog with the
 * shareable-set add content and title from Resources and returns true. CanExecute always returns
 * true.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class PrepareAddShareableSetPermissionCommand : CommandBase
{
public override bool CanExecute(params object[] paras)
{
return true;
}

protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForShareableSetResource("ShareableSetPermissions", "modify");

InteractionFactory.GetInstance().ShowNotificationDialog(Resources.RMC_ShareableSetPermissionViewAdd_Content,
Resources.RMC_ShareableSetPermissionViewAdd_Title);
return true;
}
}
}
