/*
 * Removes every set queued in ImportCSVToSetContext.SetsToRemove through a remove command that
 * raises no notifications, then empties the queue.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.ImportExportCSV
{
    internal class ImportRemoveSets: IImportRemoveSets
    {
        public IRemoveSetCommandNoNotification RemoveSetCommand { get; } = new ForceRemoveSetCommandWithNoNotification();

        public ImportCSVToSetContext ImportCSVToSetContext { get; set; }

        public void Invoke()
        {
            var removeSetsData = ImportCSVToSetContext.SetsToRemove;

            if (removeSetsData == null || !removeSetsData.Any())
            {
                return;
            }

            foreach (var (setCategory, setsToRemove) in removeSetsData)
            {
                foreach (var set in setsToRemove)
                {
                    // Sets are passed one at a time and the TryExecute result is not checked, so
                    // the loop goes on whatever each call returns.
                    RemoveSetCommand.TryExecute(setCategory, new List<Set>() { set });
                }
            }

            ImportCSVToSetContext.SetsToRemove.Clear();

        }
    }
}
