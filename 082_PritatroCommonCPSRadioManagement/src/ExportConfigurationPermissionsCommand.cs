/*
 * Exports the configuration permissions grid to a file through ExportGridToFileCommandBase. It
 * adds a read-access check before the base export and gets the grid description from Interaction.
 * CanExecute defers to the base class.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class ExportConfigurationPermissionsCommand : ExportGridToFileCommandBase<ConfigurationPermission>
{
public override bool CanExecute(params object[] paras)
{
return base.CanExecute(paras);
}

protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("ConfigurationPermissions", "read");

return base.ExecuteCmd(paras);
}

protected override RMDataGridInfo GetDataGridInfo()
{
return Interaction.GetDataGridInfoForConfigurationPermissions();
}

/// <summary>
/// Empty override: this command takes nothing from the parameters before the export.
/// </summary>
protected override void Initialize(params object[] paras)
{
}
}
}
