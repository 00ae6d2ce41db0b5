/*
 * Imports configuration permissions from a CSV file by filling in the hooks of
 * ImportFileToGridCommandBase. ExecuteCmd checks write access and shows the waiting indicator
 * before the base run. GetImportBatchOp builds the batch op with the current thread's culture and
 * subscribes to its completion. On completion the indicator is hidden and a refresh of the
 * configuration permission view is published. The columns Role, ConfigurationName and Permission
 * are both required and the only valid ones.
 */
using System.Collections.Generic;
using System.Threading;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Events;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal class ImportConfigurationPermissionsCommand : ImportFileToGridCommandBase
{
public override bool CanExecute(params object[] paras)
{
return base.CanExecute();
}

protected override bool IsCsvOnlyImport()
{
return true;
}

protected override object ExecuteCmd(params object[] paras)
{
LocalService.CheckAccessForResource("ConfigurationPermissions", "write");

Interaction.ShowWaitingIndicator();

return base.ExecuteCmd(paras);
}

protected override AbstractBatchOp<string> GetImportBatchOp(CsvFile csvFile)
{
// The culture is read on the calling thread at creation and handed to the batch op as a value.
ImportConfigurationPermissionsBatchOp importPermissionsBatchOp = new ImportConfigurationPermissionsBatchOp(csvFile, Thread.CurrentThread.CurrentCulture);
// This subscription hides the waiting indicator shown in ExecuteCmd; an op built without it would
// leave the indicator up.
importPermissionsBatchOp.RunWorkerCompleted += OnBatchJobCompleted;
return importPermissionsBatchOp;
}

/// <summary>
/// The event args are not inspected, so the indicator is hidden and the view refreshed whether the
/// job succeeded, failed or was cancelled. The refresh event carries a null payload.
/// </summary>
private void OnBatchJobCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
{
Interaction.HideWaitingIndicator();
var refreshViewEvent = ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RefreshConfigurationPermissionViewRequestedEvent>();
refreshViewEvent.Publish(null);
}

protected override IEnumerable<string> GetRequiredHeadersList()
{
return new List<string>
{
"Role",
"ConfigurationName",
"Permission"
};
}

/// <summary>
/// The valid set equals the required set, so no optional columns are accepted.
/// </summary>
protected override IEnumerable<string> GetValidHeadersList()
{
return GetRequiredHeadersList();
}

protected override bool HasHeaderAliasRow()
{
return true;
}
}
}
