/*
 * Imports radio permissions from a CSV file through ImportFileToGridCommandBase. It checks write
 * access and shows the waiting indicator first, then builds the import batch op with the current
 * thread's culture. When the op completes it hides the indicator and publishes a radio permission
 * view refresh. The required and valid columns are Entity, SerialNumber and Permission.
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
internal class ImportRadioPermissionsCommand : ImportFileToGridCommandBase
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
LocalService.CheckAccessForResource("RadioPermissions", "write");

Interaction.ShowWaitingIndicator();

return base.ExecuteCmd(paras);
}

protected override AbstractBatchOp<string> GetImportBatchOp(CsvFile csvFile)
{
ImportRadioPermissionsBatchOp importPermissionsBatchOp = new ImportRadioPermissionsBatchOp(csvFile, Thread.CurrentThread.CurrentCulture);
// The completion handler is attached before the op is handed back, and it is the only place the
// waiting indicator is hidden.
importPermissionsBatchOp.RunWorkerCompleted += OnBatchJobCompleted;
return importPermissionsBatchOp;
}

/// <summary>
/// It runs on any outcome, since the event args are ignored, and publishes the refresh with a null
/// payload.
/// </summary>
private void OnBatchJobCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
{
Interaction.HideWaitingIndicator();
var refreshViewEvent = ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RefreshRadioPermissionViewRequestedEvent>();
refreshViewEvent.Publish(null);
}

protected override IEnumerable<string> GetRequiredHeadersList()
{
return new List<string>
{
"Entity",
"SerialNumber",
"Permission"
};
}

/// <summary>
/// Returning the required list means a file with any extra column header is not valid.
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
