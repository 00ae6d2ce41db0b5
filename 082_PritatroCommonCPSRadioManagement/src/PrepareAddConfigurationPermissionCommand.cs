/*
 * After a write-access check, shows a notification dialog with the configuration-permission add
 * title and content from Resources and returns true; CanExecute is always true.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class PrepareAddConfigurationPermissionCommand : CommandBase
{
public override bool CanExecute(params object[] paras)
{
return true;
}

protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("ConfigurationPermissions", "write");

InteractionFactory.GetInstance().ShowNotificationDialog(Resources.RMC_ConfigurationPermissionViewAdd_Content, Resources.RMC_ConfigurationPermissionViewAdd_Title);
return true;
}
}
}
