/*
 * Exports the radio permissions grid to a file with the shared export base class. It checks read
 * access before delegating and supplies the radio-permission grid description. Initialize does
 * nothing.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class ExportRadioPermissionsCommand : ExportGridToFileCommandBase<RadioPermission>
{
public override bool CanExecute(params object[] paras)
{
return base.CanExecute(paras);
}

protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("RadioPermissions", "read");

return base.ExecuteCmd(paras);
}

protected override RMDataGridInfo GetDataGridInfo()
{
return Interaction.GetDataGridInfoForRadioPermissions();
}

protected override void Initialize(params object[] paras)
{
}
}
}
