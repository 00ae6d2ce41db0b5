/*
 * Adds the sets queued in an import context, one per CSV record, and writes each record's field
 * values into the set it produced. Invoke walks a copy of ImportCSVToSetContext.SetsToAdd in
 * order. For each entry it starts a progress step, runs PreImportOneSetCommand to create one set,
 * and hands the new set and the record to ImportFileToSetCommand to overwrite its fields. Failures
 * are recorded in the context's import statuses. A later row with an already added top-level name
 * updates that set instead of creating another. When the loop ends, the queue in the context is
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Command.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.Command.Progressbar;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.ImportExport;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.ImportExportCSV
{
    internal class AddSetsAndOverwriteFields: IAddSetsAndOverwriteFields
    {
        /// <summary>
        /// A copy taken at the start of Invoke, so clearing the context's list at the end leaves
        /// this one intact.
        /// </summary>
        public List<(SetCategory, CsvField)> SetsToAdd { get; private set; }

        public bool IsEmbeddedSet { get; set; }
        public IPrePasteOneSetCommand PreImportOneSetCommand { get; set; } = new PreImportOneSetCommand();
        public IImportFileToSetCommand ImportFileToSetCommand { get; set; }
        public IProgressRateInfo ProgressRateInfo { get; set; }
        public ImportCSVToSetContext ImportCSVToSetContext { get; set; }

        public void Invoke()
        {
            SetsToAdd = new List<(SetCategory, CsvField)>(ImportCSVToSetContext.SetsToAdd);
            var importStatusContext = ImportCSVToSetContext.ImportStatusContext;

            if (SetsToAdd == null || !SetsToAdd.Any())
            {
                return;
            }

            int setsCount = SetsToAdd.Count;
            var duplicatedTopLevelSetNames = new Dictionary<string, Set>();
            for (int i = 0; i < setsCount; i++)
            {
                var (setCategory, csvRecordToAdd) = SetsToAdd[i];

                // A row without a primary field uses the empty string as its name, both for
                // progress and as the duplicate key.
                var primarySetName = csvRecordToAdd.GetPrimaryField()?.Value ?? string.Empty;

                // This is break, not continue: the first entry without a usable category ends the
                // loop, and the remaining rows are not imported.
                if (setCategory?.Sets == null)
                    break;

                var progressStepName = ImportExportUtility.PopulateStepName(ProgressRateInfo.Name, primarySetName);
                // Each row gets its own progress step, named from the progress name and the row's
                // primary name.
                var setProgressRateInfo = ProgressRateInfo?.SetNextStep(
                    progressStepName,
                    1,
                    csvRecordToAdd.FieldCount);

                ((IProgressReportingGuiCommand)ImportFileToSetCommand).ReportProgressStartCurrentStep(ProgressRateInfo);

                // Passed to the pre-import command as it creates the set; it is null when the
                // record has no such field.
                var weakTypeValue = ImportExportUtility.GetWeakTypeFieldFromCSV(setCategory, csvRecordToAdd)?.Value;

                // A top-level name seen earlier in this run is not added again. The row is applied
                // to the set added for that name, with an optional rename first.
                if (setCategory.IsTopSet && duplicatedTopLevelSetNames.TryGetValue(primarySetName, out var duplicatedSet))
                {
                    OverwriteFieldsInNewDuplicatedSet(setCategory, csvRecordToAdd, setProgressRateInfo, importStatusContext, duplicatedSet);
                    ((IProgressReportingGuiCommand)ImportFileToSetCommand).ReportProgressFinishCurrentStep(ProgressRateInfo);
                    continue;
                }

                // Notifications are suppressed on every iteration except the last, and released for
                // every category after the loop, so no category stays suppressed after the import.
                setCategory.SuppressNotification = IsSupressNotification(i, setsCount);

                if (ExecutePreImportOneSetCommand(setCategory, weakTypeValue))
                {
                    if (setCategory.IsTopSet)
                    {
                        // Only top-level sets that were added are recorded, so a later row with
                        // the same name is applied to this set, while a name whose add failed is
                        // tried again.
                        duplicatedTopLevelSetNames.Add(primarySetName, setCategory.Sets.Last());
                    }
                    OverwriteFieldsInAddedSet(setCategory, csvRecordToAdd, setProgressRateInfo, importStatusContext);
                }
                else
                {
                    importStatusContext.Statuses.ImportSetAddingFailed(setCategory, Resources.RMC_Cannot_ImportSet_Into, primarySetName);
                }

                ((IProgressReportingGuiCommand)ImportFileToSetCommand).ReportProgressFinishCurrentStep(ProgressRateInfo);
            }
            // Distinct categories, since one category may appear in many entries.
            foreach (var category in SetsToAdd.Select(s => s.Item1).Where(c => c != null).Distinct())
            {
                category.SuppressNotification = false;
            }
            ImportCSVToSetContext.SetsToAdd.Clear();
        }

        /// <summary>
        /// Succeeds only when the command reports success and the category actually gained a set:
        /// for example, 5 sets before and a true result but still 5 after gives false.
        /// </summary>
        private bool ExecutePreImportOneSetCommand(SetCategory setCategory, string weakTypeValue)
        {
            int setsCountBefore = setCategory.Sets.Count;
            bool canExecute = (bool)PreImportOneSetCommand.TryExecute(setCategory, 1, weakTypeValue);
            bool wasSetAdded = setCategory.Sets.Count > setsCountBefore;

            return canExecute && wasSetAdded;
        }

        private void OverwriteFieldsInAddedSet(SetCategory setCategory,
            CsvField csvRecordToAdd,
            IProgressRateInfo progressRateInfo,
            PasteContext importStatusContext,
            Set set = null)
        {
            // Without an explicit set, the newest set of the category is taken, which is the one
            // the pre-import command just added.
            set = set ?? setCategory.Sets.Last();
            // With no ImportFileToSetCommand, the set keeps the values the pre-import command gave
            // it.
            if (ImportFileToSetCommand != null)
            {
                var tempImportCsvToSetContext = ImportFileToSetCommand.GenerateImportCSVToSetContext(setCategory, set, csvRecordToAdd, importStatusContext);
                ImportFileToSetCommand.OverwriteSet(tempImportCsvToSetContext,
                    progressRateInfo);
            }
        }

        private void OverwriteFieldsInNewDuplicatedSet(SetCategory setCategory,
            CsvField csvRecordToAdd,
            IProgressRateInfo progressRateInfo,
            PasteContext importStatusContext,
            Set set)
        {
            // The rename is written into the record's own primary field before the overwrite, so
            // the duplicated set receives the new name.
            if (csvRecordToAdd.IsRename && csvRecordToAdd.Fields != null)
            {
                var primaryField = csvRecordToAdd.Fields.FirstOrDefault(f => f.IsPrimaryField);
                if (primaryField != null)
                {
                    primaryField.Value = csvRecordToAdd.RenameValue;
                }
            }

            OverwriteFieldsInAddedSet(setCategory, csvRecordToAdd, progressRateInfo, importStatusContext, set);
        }

        /// <summary>
        /// Example with 3 entries: indices 0 and 1 return true and index 2 returns false.
        /// </summary>
        private bool IsSupressNotification(int currentIterationIndex, int totalIterationCount)
        {
            if (currentIterationIndex == totalIterationCount - 1)
            {
                return false;
            }
            return true;
        }
    }
}
