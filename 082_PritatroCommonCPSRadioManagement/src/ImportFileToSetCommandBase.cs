/*
 * Imports records from a user-chosen CSV or spreadsheet file into the sets of a set category, with
 * the record schema and header list supplied by a subclass. ExecuteCmd loads the file and parses
 * it against the schema. It turns duplicate headers and non-blocking validation messages into
 * warnings, and stops on a missing required heading. ProcessCsvDataToSet then overwrites, renames
 * or deletes the sets whose names match records, queues the rest as new sets for
 * AddSetsAndOverwriteFields, and marks the document modified. The warnings and per-set outcomes
 * are gathered in one PasteContext whose statuses become the returned PasteCommandResult.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.Common.CommonUtility;
    using Pritatro.CommonCPS.Common.CommonUtility.CSV;
    using Pritatro.CommonCPS.RadioManagement.Command.Progressbar;
    using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.ImportExportCSV;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor.CopyPaste;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.Common.LogUtility.PerformanceMeasurement;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.Global;

    // ************************************************************************
    //     Import File to Set Command Base
    // ************************************************************************
    internal abstract class ImportFileToSetCommandBase : ProgressReportingGuiCommand, IImportFileToSetCommand
    {
        /// <summary>
        /// Supplies the schema that ParseToCsvData uses to map file columns onto record fields.
        /// </summary>
        protected abstract UIModels.ConfigurationEditor.ContactImportExportFields LoadSchema();

        #region Public Methods

        /// <summary>
        /// Only the first argument is checked, and it must be a SetCategory; further arguments are
        /// ignored.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                return false;
            }

            if (!(paras[0] is UIModels.SetCategory))
            {
                return false;
            }

            return true;
        }


        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Expects the arguments accepted by CanExecute. A null return means the import stopped,
        /// either because no file was chosen or because an error has already been shown to the
        /// user.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            // get selected Contact Type to add set. If group is selected, ContactType.Group is selected.
            UIModels.SetCategory setCategory = paras[0] as UIModels.SetCategory;

            // A null file means the user picked no file or LoadCsvFile has already reported the
            // failure, so nothing more is shown here.
            CsvFile csvFile = LoadCsvFile(true);

            if (csvFile == null)
            {
                return null;
            }
            // A file that opens but holds no records is reported as an error instead of producing
            // an empty import.
            if(csvFile.RecordCount == 0)
            {
                Interaction.ShowNotificationDialog(Resources.RMC_ImportCSV_Empty, Resources.MessageBox_Title_Error);
                return null;
            }

            // Collects the warnings added below and the per-set results written during
            // ProcessCsvDataToSet.
            UIModels.CopyPaste.PasteContext contextInfo = new UIModels.CopyPaste.PasteContext();
            CsvData csvData = this.ParseToCsvData(csvFile);

            if (csvData == null)
            {
                return null;
            }

            // Duplicate headings only add warnings; they never stop the import.
            List<string> validateHeaders = this.ValidateDuplicateHeaders(csvFile);
            // insert validate duplicated headers alert
            foreach (string item in validateHeaders)
            {
                contextInfo.Statuses.SetWarningMessage(setCategory, item);
            }
            // When the data is invalid, ValidateCsvData has already shown its messages, so this
            // command just returns null. When it is valid, its messages, such as field count
            // mismatches, are kept as warnings.
            var (valid, alertInfo) = ValidateCsvData(csvData);
            if (valid)
            {
                foreach (string item in alertInfo)
                {
                    contextInfo.Statuses.SetWarningMessage(setCategory, item);
                }
                ProcessCsvDataToSet(setCategory, csvData, contextInfo);

                // The change is saved through the config editor service only outside the reduced
                // shareable set mode.
                if (!RuntimeInfo.IsReduceShareableSetMode)
                {
                    this.ConfigEditorService.SaveChange(setCategory);
                }
                //the edit service is not notified about the new set category, so update editor here
                SetEditorUpdateNotifier.AfterPaste(setCategory);
                CommonBase.Utility.MemoryCleaner.CleanGarbageFromMemory();

                return new PasteCommandResult(contextInfo.Statuses.ToArray());
            }
            else
            {
                return null;
            }
        }
        #endregion Protected Methods

        /// <summary>
        /// Overwrites one existing set from one record. The record's fields are copied into the
        /// set, then ImportRemoveSets and AddSetsAndOverwriteFields run in that order on the same
        /// context, the latter with IsEmbeddedSet set so it works on the set's sub-sets. A record
        /// with no fields leaves the set untouched and reports no progress step.
        /// </summary>
        public void OverwriteSet(UIModels.Contexts.ConfigEditor.ImportExportCSV.ImportCSVToSetContext importCSVToSetContext, IProgressRateInfo progressRateInfo)
        {
            var setToUpdate = importCSVToSetContext.CurrentSet;

            if (importCSVToSetContext.CurrentCsvField.Fields.Count > 0)
            {
                // progressRateInfo may be null; then no sub-steps are created and the nested
                // command receives null progress.
                var internalSteps = progressRateInfo?.SetNextStep(progressRateInfo.Name, 1.0);
                ReportProgressStartCurrentStep(progressRateInfo);

                // get csv data and import to set
                // import data to current set
                setToUpdate.ImportCSVFrom(importCSVToSetContext);

                // pure implementation process
                var removeCmd = new ImportRemoveSets() { ImportCSVToSetContext = importCSVToSetContext };
                removeCmd.Invoke();

                // check its sub-sets
                var updateCmd = new AddSetsAndOverwriteFields()
                {
                    ImportFileToSetCommand = this,
                    ImportCSVToSetContext = importCSVToSetContext,
                    IsEmbeddedSet = true,
                    ProgressRateInfo = internalSteps
                };
                updateCmd.Invoke();

                ReportProgressFinishCurrentStep(progressRateInfo);
            }
        }

        /// <summary>
        /// ProcessCsvDataToSet calls this with a null set and a null record to get a category-wide
        /// context; CheckExistingSetCategory passes the matched set and its record.
        /// </summary>
        public UIModels.Contexts.ConfigEditor.ImportExportCSV.ImportCSVToSetContext GenerateImportCSVToSetContext
            (UIModels.SetCategory setCategory, UIModels.Set currentSet,
            CsvField currentRecord, UIModels.CopyPaste.PasteContext importStatusContext)
        {
            return new UIModels.Contexts.ConfigEditor.ImportExportCSV.ImportCSVToSetContext()
            {
                SetCategory = setCategory,
                CurrentSet = currentSet,
                CurrentCsvField = currentRecord,
                ImportStatusContext = importStatusContext
            };
        }

        /// <summary>
        /// The default parses by the schema from LoadSchema, so the file's columns are read
        /// according to the subclass's fields.
        /// </summary>
        public virtual CsvData ParseToCsvData(CsvFile csvFile)
        {
            // We can specify self schema to import csv, we cannot use this parse method for generic csv
            UIModels.ConfigurationEditor.ContactImportExportFields schema = this.LoadSchema();
            return UIModels.ConfigurationEditor.ContactImportExportUtility.ParseCsvDataBySchema(csvFile, schema);
        }

        #region Protected Methods

        // Load CSV file
        protected CsvFile LoadCsvFile(bool onlyAllowCSV = false)
        {
            // An empty or null name, as from a cancelled dialog, skips loading and returns null
            // with no message.
            string fileName = Interaction.ShowOpenFileDialogForImportFromCSV(false);

            CsvFile csvFile = null;
            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    // The extension match ignores case, so ".CSV" counts as CSV; any other
                    // extension goes through spreadsheet conversion.
                    if (System.IO.Path.GetExtension(fileName).Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
                    {
                        csvFile = new CsvFile();
                        csvFile.Populate(fileName, true, true);
                    }
                    else
                    {
                        csvFile = PopulateExcel2Csv(fileName, true, true);
                    }
                }
                catch (Pritatro.Common.CustomException.CommonException cbEx)
                {
                    // The exception's ErrorId selects the resource text shown to the user.
                    Interaction.ShowNotificationDialog(ResourcesWrapper.GetResourceValue(cbEx.ErrorId), Resources.MessageBox_Title_Error);
                    return null;
                }
                catch (Exception)
                {
                    // Any other failure shows a generic message naming the file without its
                    // extension; for example, contacts.xlsx is shown as contacts.
                    string errorMessage = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                        Resources.RMC_ImportCsv_FileCantBeOpened,
                        System.IO.Path.GetFileNameWithoutExtension(fileName));

                    Interaction.ShowNotificationDialog(errorMessage, Resources.MessageBox_Title_Error);
                    return null;
                }
            }

            return csvFile;
        }

        // Validate Csv file
        protected (bool valid, List<string> message) ValidateCsvData(CsvData csvData)
        {
            (bool csvDataValid, List<string> csvDataValidateMessages) = ValidateCsvFileWithSchema(csvData);
            // if invalid, return.
            if (!csvDataValid)
            {
                // The dialog lists one message per line; an invalid result with no messages
                // returns false without showing anything.
                if (csvDataValidateMessages.Any())
                {
                    var messages = new StringBuilder();

                    foreach (var message in csvDataValidateMessages)
                    {
                        messages.AppendLine(message);
                    }

                    Interaction.ShowNotificationDialog(messages.ToString(), Resources.MessageBox_Title_Error);
                }
                return (false, csvDataValidateMessages);
            }
            return (true, csvDataValidateMessages);
        }

        /// <summary>
        /// Checks each header named by GetSchemaHeaders against the file and folds all repeated
        /// names into a single warning. For example, if "Name" and "ID" each appear twice, the list
        /// holds one entry: the duplicate headings text followed by "Name, ID". With no repeats the
        /// list is empty.
        /// </summary>
        protected List<string> ValidateDuplicateHeaders(CsvFile csvFile)
        {
            List<string> result = new List<string>();
            var headers = this.GetSchemaHeaders();
            List<string> duplicateHeaders = new List<string>();
            foreach (var item in headers)
            {
                if (csvFile.GetHeadersByName(item).Count > 1) // Existing Duplicate Headers
                {
                    duplicateHeaders.Add(item);
                }
            }
            if (duplicateHeaders.Count > 0)
            {
                var alert = Resources.RMC_ImportCsv_FileDuplicateHeadings + " " + string.Join(", ", duplicateHeaders.ToArray());
                result.Add(alert);
            }
            return result;
        }

        /// <summary>
        /// Converts a spreadsheet into a CsvFile so both file kinds go through the same parsing;
        /// hasRangeRow is false unless a caller sets it.
        /// </summary>
        protected CsvFile PopulateExcel2Csv(string filePath, bool hasHeaderRow, bool hasHeaderAlias, bool hasRangeRow = false)
        {
            Pritatro.CommonCPS.Common.CommonUtility.ExcelFile.ExcelFile excelFile = new Pritatro.CommonCPS.Common.CommonUtility.ExcelFile.ExcelFile();

            return excelFile.Excel2Csv(filePath, hasHeaderRow, hasHeaderAlias, hasRangeRow);
        }

        #endregion Protected Methods

        /// <summary>
        /// Header names that ValidateDuplicateHeaders checks for repeats.
        /// </summary>
        protected abstract string[] GetSchemaHeaders();

        // Validate Csv file with schema
        protected virtual (bool valid, List<string> message) ValidateCsvFileWithSchema(CsvData csvData)
        {
            // Only a missing required heading makes the data invalid. Every other message type is
            // collected while the result stays valid, so ExecuteCmd shows those messages as
            // warnings and continues.
            List<string> returnMessages = new List<string>();

            foreach (KeyValuePair<CsvDataReturnMessageType, object> item in csvData.ValidateMessages)
            {
                if (item.Key == CsvDataReturnMessageType.MissingRequiredHeadingError)
                {
                    // Returns at once, so entries not yet visited are dropped; only the messages
                    // gathered so far plus this one are returned.
                    returnMessages.Add(Resources.RMC_ImportCsv_FileMissingHeadings + " " +  item.Value?.ToString());
                    return (false, returnMessages);
                }
                else if (item.Key == CsvDataReturnMessageType.FieldMissmatchError)
                {
                    // The list carried in the entry's Value is joined with commas and placed into
                    // the resource format string.
                    returnMessages.Add(String.Format(Resources.RMC_ImportCsv_FieldCountMismatch, string.Join(", ", (item.Value as List<int>))));
                }
                else if (item.Key == CsvDataReturnMessageType.MissingRequiredFieldError)
                {
                    returnMessages.Add(Resources.RMC_ImportCsv_FileMissingHeadings + " " + string.Join(", ", (item.Value as List<string>)));
                }
                else if (item.Key == CsvDataReturnMessageType.InvalidBooleanValue)
                {
                    returnMessages.Add(String.Format(Resources.RMC_ImportCsv_Invalid_Boolean_Value, string.Join(", ", (item.Value as List<string>))));
                }
                else if (item.Key == CsvDataReturnMessageType.MissingIdentifier)
                {
                    returnMessages.Add(String.Format(Resources.RMC_ImportCsv_MissingIdentifier, string.Join(", ", (item.Value as List<int>))));
                }
            }
            return (true, returnMessages);
        }

        /// <summary>
        /// Records that name an existing set are handled first by CheckExistingSetCategory, and the
        /// deletions it collects are carried out. Only then are the remaining records queued and
        /// added in one AddSetsAndOverwriteFields run. Progress is reported against a single step
        /// sized to the record count.
        /// </summary>
        private void ProcessCsvDataToSet(UIModels.SetCategory existingSetCategory, CsvData csvData, UIModels.CopyPaste.PasteContext importStatusContext)
        {
            int totalCount = csvData.Count;
            BL.Core.Interface.IBLDocument iBLDocument = null;
            // For 12 records the measured operation name reads "[Import CSV To Sets] - <12>".
            var dynamicName = FormattableString.Invariant($"[{"Import CSV To Sets"}] - <{totalCount}>");
            // Each import replaces any earlier progress object with a fresh one sized to the
            // record count.
            BaseProgressRateInfo = new ProgressRateInfo(totalCount);
            var internalSteps = BaseProgressRateInfo?.SetNextStep(existingSetCategory.UIName, 1.0);
            ReportProgressStartCurrentIteration(BaseProgressRateInfo);

            using (var perfEvent = PerformanceMeasure.StartNewAutomatic(new OperationInfo("Import CSV To Sets", dynamicName)))
            {
                // The context has no current set or record; it carries the shared statuses and the
                // SetsToAdd list filled below.
                var context = this.GenerateImportCSVToSetContext(existingSetCategory, null, null, importStatusContext);

                // trick here: in order to combine or compare, just need get any one of BLDocument from all Sets.
                if (iBLDocument == null)
                {
                    iBLDocument = existingSetCategory.BLDocument;
                }

                // Delete and Rename should be processed before the others
                var (setNames, setToRemove) = this.CheckExistingSetCategory(existingSetCategory, csvData, internalSteps, context.ImportStatusContext);

                // delete these sets
                this.RemoveSets(existingSetCategory, setToRemove);

                // setNames holds one entry per record matched to an existing set, already using
                // the new name for renames, and Remove consumes one entry per record. Example: for
                // records A (existing), B (new) and C renamed to D (C existing), setNames is [A,
                // D], so the A and C records are skipped here while B is queued. A record whose
                // primary value is empty is skipped, and a delete for a name with no set is
                // reported as skipped.
                foreach (CsvField item in csvData)
                {
                    // to detect 1 field only csv's rename and delete.
                    CsvField primaryField = item.GetPrimaryField();
                    if (primaryField != null && !string.IsNullOrEmpty(primaryField.Value) && !setNames.Remove(primaryField.Value))
                    {
                        if (item.IsDelete)
                        {
                            context.ImportStatusContext.Statuses.ImportSetAddingFailed(existingSetCategory, Resources.RMC_AddSet_Skipped_DueTo_Delete, primaryField.Value);
                        }
                        else
                        {
                            // A rename of a set that does not exist adds a new set under the
                            // rename value.
                            if (item.IsRename)
                            {
                                // reset Primary field current Value to rename value in case of Hit addset reset Value again!
                                primaryField.Value = item.RenameValue;
                            }
                            context.SetsToAdd.Add((existingSetCategory, item));
                        }
                    }
                }

                // main logic
                var updateCmd = new AddSetsAndOverwriteFields()
                {
                    ImportFileToSetCommand = this,
                    ImportCSVToSetContext = context,
                    ProgressRateInfo = internalSteps,
                    IsEmbeddedSet = false,
                };
                // IsEmbeddedSet is false here, whereas OverwriteSet sets it for a set's sub-sets;
                // this run works on the SetsToAdd list of the category-wide context.
                updateCmd.Invoke();

                // The category is refreshed and its document flagged only after all overwrites,
                // removals and adds are done.
                SetEditorUpdateNotifier.OnPastedSet(existingSetCategory);

                existingSetCategory.Refresh();

                // Skips the flag when the category has no document.
                if (iBLDocument != null)
                {
                    iBLDocument.SetModifyFlag();
                }
                ReportProgress();
            }
        }

        /// <summary>
        /// Matches each record to an existing set by comparing its primary field value with the set
        /// Alias, exactly and case-sensitively. Matched records are overwritten at once or, if
        /// marked for deletion, queued for removal. The returned names let ProcessCsvDataToSet skip
        /// these records when adding.
        /// </summary>
        private (List<string> setNames, List<UIModels.Set> setToRemove) CheckExistingSetCategory(
            UIModels.SetCategory existingSetCategory,
            CsvData csvData,
            IProgressRateInfo progressRateInfo,
            UIModels.CopyPaste.PasteContext importStatusContext)
        {
            var setNames = new List<string>();
            var setToRemove = new List<UIModels.Set>();

            foreach (CsvField item in csvData)
            {
                // A record without a primary field is skipped here.
                string setName = item.GetPrimaryField()?.Value;
                UIModels.Set existingSet = existingSetCategory.Sets.FirstOrDefault(s => s.Alias == setName);
                // Records with no primary value, or with no set of that alias, are left for
                // ProcessCsvDataToSet to add.
                if (setName == null || existingSet == null)
                {
                    continue;
                }

                if (item != null)
                {
                    // check rename (item.IsRename only represent one field count Rename, now should be two field count rename)
                    string renamedSetName = null;
                    // For a rename, the primary field's value is replaced by the rename value, so
                    // both the overwrite below and the later name check use the new name. For
                    // example, old "North" with rename value "South" records "South" in setNames.
                    if (item.IsRename && item.Fields != null)
                    {
                        var primaryField = item.Fields.FirstOrDefault(f => f.IsPrimaryField);

                        if (primaryField != null)
                        {
                            renamedSetName = primaryField.Value = item.RenameValue;
                        }
                    }
                    setNames.Add(renamedSetName ?? setName);

                    // Takes one progress step per matched record, named after the set and split
                    // into as many sub-steps as the record has fields.
                    var internalSteps = progressRateInfo?.SetNextStep(ConfigurationEditor.CopyPaste.Utlity.GetStepName(existingSet), 1, item.FieldCount);
                    ReportProgressStartCurrentStep(progressRateInfo);
                    // handle update
                    if (item.IsDelete)
                    {
                        // Post Actions: remove set
                        setToRemove.Add(existingSet);
                    }
                    else
                    {
                        // Non-deleted matches are overwritten immediately; deleted sets are only
                        // collected above and are removed by ProcessCsvDataToSet after this method
                        // returns.
                        UIModels.Contexts.ConfigEditor.ImportExportCSV.ImportCSVToSetContext context = this.GenerateImportCSVToSetContext(existingSetCategory, existingSet, item, importStatusContext);
                        this.OverwriteSet(context, internalSteps);
                    }
                    ReportProgressFinishCurrentStep(progressRateInfo);
                }
            }
            return (setNames, setToRemove);
        }

        /// <summary>
        /// Does nothing for a null or empty list; otherwise removes all listed sets in one
        /// ForceRemoveSetCommandWithNoNotification call.
        /// </summary>
        private void RemoveSets(UIModels.SetCategory setCategory, List<UIModels.Set> setToRemove)
        {
            if (setToRemove != null && setToRemove.Any())
            {
                var removeCmd = new ForceRemoveSetCommandWithNoNotification();

                removeCmd.TryExecute(setCategory, setToRemove);
            }
        }
    }
}
