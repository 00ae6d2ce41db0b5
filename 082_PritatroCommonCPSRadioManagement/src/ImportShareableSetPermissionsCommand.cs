/*
 * Imports shareable-set permissions from a CSV file by supplying the batch op, headers and checks
 * that ImportFileToGridCommandBase asks for. ExecuteCmd checks modify access on shareable-set
 * permissions and shows the waiting indicator before the base import runs. The batch op gets the
 * current thread's culture, and its completion hides the indicator and publishes a shareable-set
 * permission view refresh. Four columns are required: Role, SetName, SetCategory and Permission.
 */
using System.Collections.Generic;
using System.Threading;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
internal sealed class ImportShareableSetPermissionsCommand : ImportFileToGridCommandBase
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
LocalService.CheckAccessForShareableSetResource("ShareableSetPermissions", "modify");

Interaction.ShowWaitingIndicator();

return base.ExecuteCmd(paras);
}

protected override AbstractBatchOp<string> GetImportBatchOp(CsvFile csvFile)
{
ImportShareableSetPermissionsBatchOp importPermissionsBatchOp = new ImportShareableSetPermissionsBatchOp(csvFile, Thread.CurrentThread.CurrentCulture);
// This subscription is what later hides the waiting indicator shown in ExecuteCmd.
importPermissionsBatchOp.RunWorkerCompleted += OnBatchJobCompleted;
return importPermissionsBatchOp;
}

/// <summary>
/// The outcome in the event args is not checked, so the view is refreshed even after a failed
/// import.
/// </summary>
private void OnBatchJobCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
{
Interaction.HideWaitingIndicator();
var refreshViewEvent = ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RefreshShareableSetPermissionViewRequestedEvent>();
refreshViewEvent.Publish(null);
}

protected override IEnumerable<string> GetRequiredHeadersList()
{
return new List<string>
{
"Role",
"SetName",
"SetCategory",
"Permission",
};
}

/// <summary>
/// Valid headers equal the required ones, so any extra column is rejected.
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
