/*
 * Imports rows from a CSV, XLS or XLSX file as new records of an embedded set category. The rows
 * are added on a background worker while a progress dialog is shown. ExecuteCmd runs first on the
 * caller's thread: it reads the SetImportArgs, asks for the file and whether existing sets should
 * be replaced, parses the file into a CsvFile and checks its headers. Bw_DoWork then adds one
 * record per row. Bw_RunWorkerCompleted looks at the progress rate and either deletes the sets
 * added in this run or deletes the old ones. Capacity is raised for the run and restored on
 * completion, and notifications and constraint checks are suspended in between and restored by
 * OnOperationCancelOrEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using BL.Core;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.Common.CommonUtility.ExcelFile;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls.SetsImportExport;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.ResourceRepository;
using RMCBLL;
using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// The class keeps its worker and the state of each run in fields, so one instance serves
    /// repeated imports; the attribute turns off the analysis rule about owning a disposable field.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]

    public class ImportFileToEmbeddedSetGridCommand : ImportFileToGridCommandBase
    {
        /// <summary>
        /// Set by ProcessParameters; every later step reads the target category from it.
        /// </summary>
        private SetImportArgs _setImportArgs = null;
        /// <summary>
        /// One worker is reused for every run of this command.
        /// </summary>
        private readonly BackgroundWorker _bw = new BackgroundWorker();
        /// <summary>
        /// Holds the parsed rows and headers of the chosen file; ValidateFileFormateNew rewrites
        /// its Headers in place before the worker reads them.
        /// </summary>
        private CsvFile _csvFile;
        /// <summary>
        /// Shared by the worker and the completion handler: Rate decides in Bw_RunWorkerCompleted
        /// whether the added sets are kept.
        /// </summary>
        private ProgressContext _progressContext;
        /// <summary>
        /// Holds the UUIDs of the records that existed before the import; they are deleted only
        /// when the user chose replacement and Rate reached 100.
        /// </summary>
        private List<string> _setsToDelete = new List<string>();
        /// <summary>
        /// Assigned from the confirmation dialog only when the category already has sets.
        /// </summary>
        private bool _deleteExistRecords;
        /// <summary>
        /// Count of sets in the category when the file is chosen; it is both the temporary capacity
        /// increase and part of the stop condition in Bw_DoWork.
        /// </summary>
        private int _numberOfSets;
        /// <summary>
        /// Keys returned for each record added in this run, used to delete those records again if
        /// the import does not complete.
        /// </summary>
        private readonly List<string> _addingSets = new List<string>();
        /// <summary>
        /// Runs the synchronous part of the import and starts the worker; it returns null on every
        /// path, whether cancelled, failed or started.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            ProcessParameters(paras);
            if (_setImportArgs.SetCategory.Sets.Any())
            {
                // Captured before anything is added, so the list holds only the records that
                // existed before this import.
                _setsToDelete = _setImportArgs.SetCategory.RecSet.Select(x => x.UUID).ToList();
            }

            // Removing the handlers before adding them keeps each one attached once, since the
            // same worker serves every execution.
            _bw.RunWorkerCompleted -= Bw_RunWorkerCompleted;
            _bw.DoWork -= Bw_DoWork;
            _bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
            _bw.DoWork += Bw_DoWork;
            _bw.WorkerSupportsCancellation = true;
            _progressContext = new ProgressContext
            {
                Title = Resources.RMC_Action_Import,
                IsShowProgressBar = true,
                IsSupportCancel = true
            };
            // A null or empty path means the dialog was cancelled; the else branch then returns
            // without changing anything.
            filePath = Interaction.ShowOpenFileDialogForImportFromCSV(true);
            _numberOfSets = _setImportArgs.SetCategory.Sets.Count;
            if (!string.IsNullOrEmpty(filePath))
            {
                if (_setImportArgs.SetCategory.Sets.Any())
                {
                    _deleteExistRecords = Interaction.ShowConfirmationDialog(Resources.RMC_Content_RemoveSetConfiguration, Resources.RMC_Title_RemoveSetConfiguration);
                }
                try
                {
                    // This is always true here, so both parsers expect a header row followed by an
                    // alias row.
                    var hasRowHeaderAlias = HasHeaderAliasRow();
                    // Extensions are compared ignoring case, so .CSV and .Xlsx are accepted too;
                    // any other extension ends the command with a notification.
                    if (Path.GetExtension(filePath).Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _csvFile = new CsvFile();
                        _csvFile.Populate(filePath, true, hasRowHeaderAlias);
                    }
                    else if (Path.GetExtension(filePath).Equals(".xls", StringComparison.CurrentCultureIgnoreCase) || Path.GetExtension(filePath).Equals(".xlsx", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _csvFile = PopulateExcel2Csv(filePath, true, hasRowHeaderAlias);
                    }
                    else
                    {
                        Interaction.ShowNotificationDialog(Resources.RMC_File_Type_Is_Not_Supported, Resources.MessageBox_Title_Error);
                        return null;
                    }
                }
                catch (CommonException commonException)
                {
                    // A CommonException carries an error id whose resource text is shown; any
                    // other exception gets the generic cannot-open message with the file name.
                    Interaction.ShowNotificationDialog(ResourcesWrapper.GetResourceValue(commonException.ErrorId), Resources.MessageBox_Title_Error);
                    return null;
                }
                catch (Exception)
                {
                    //If any run-time exception happen
                    string message = string.Format(CultureInfo.CurrentCulture, Resources.RMC_ImportCsv_FileCantBeOpened, Path.GetFileNameWithoutExtension(filePath));
                    Interaction.ShowNotificationDialog(message, Resources.MessageBox_Title_Error);
                    return null;
                }

                List<string> errorList;
                // Header problems are only a warning: the errors are listed one per line, and the
                // user may go on with the import anyway.
                if (!ValidateFileFormateNew(_csvFile, out errorList) && errorList.Any())
                {
                    string formateErrorText = null;
                    foreach (var error in errorList)
                    {
                        formateErrorText += error + Environment.NewLine;
                    }
                    if (!Interaction.ShowConfirmationDialog(formateErrorText + "\r\n" + Resources.RMC_File_Structure_Invalid_Warrning_Question, Resources.MessageBox_Title_Warning))
                    {
                        return null;
                    }
                }

                //when csvFile contians empty records return
                if (_csvFile.RecordCount == 0)
                {
                    Interaction.ShowNotificationDialog(Resources.RMC_ImportCSV_Empty, Resources.MessageBox_Title_Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
            // The worker starts before the dialog is shown; once ShowProgressDialog returns,
            // CancelAsync requests a stop, which the worker sees before its next row if it is
            // still running.
            _bw.RunWorkerAsync();
            Interaction.ShowProgressDialog(_progressContext);
            _bw.CancelAsync();
            return null; // Nothing is returned
        }

        /// <summary>
        /// Adds one record per CSV row and updates the progress rate; leaving with Rate below 100
        /// makes the completion handler remove every set added in this run.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            double currentIndex = 0.0;
            // Capacity is raised by the existing count so the new rows fit beside the old ones
            // until those are deleted; Bw_RunWorkerCompleted subtracts the same amount.
            _setImportArgs.SetCategory.MaxCapacity += _numberOfSets;
            _setImportArgs.SetCategory.RecSet.MaxPoolNum += _numberOfSets;
            _addingSets.Clear();
            // Collection change events stay off until OnOperationCancelOrEnd, so the grid is not
            // refreshed for each record.
            SuspendCollectionChangeNotifying();
            foreach (var csvRecord in _csvFile.Records)
            {
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    return;
                }
                // Example with 10 existing sets and a capacity of 50, raised to 60: when
                // replacing, the loop stops once 50 rows are added, since 50 + 10 reaches 60;
                // otherwise it stops after 40, since 40 + 10 reaches 60 - 10, which leaves 50 sets
                // in all.
                if (_deleteExistRecords )
                {
                    if (currentIndex + _numberOfSets >= _setImportArgs.SetCategory.MaxCapacity)
                    {
                        // Forcing 100 treats a capacity stop as a completed import, so the rows
                        // already added are kept.
                        _progressContext.Rate = 100.0;
                        return;
                    }
                }
                else
                {
                    if (currentIndex + _numberOfSets >= _setImportArgs.SetCategory.MaxCapacity - _numberOfSets)
                    {
                        _progressContext.Rate = 100.0;
                        return;
                    }
                }

                try
                {
                    // Called for each row; constraints are enabled again only once, in
                    // OnOperationCancelOrEnd.
                    SuspendConstraintsValidation();
                    string sortString = ConfigEditorUtility.AddSetRecord(csvRecord, _csvFile, _setImportArgs.SetCategory);
                    // The key is stored before the check, so an empty key is also in the list when
                    // the catch below stops the import.
                    _addingSets.Add(sortString);
                    if (string.IsNullOrEmpty(sortString))
                    {
                        throw new LegacyCommonException(CommonErrorCode.GeneralRead);
                    }
                }
                catch
                {
                    // Any failure stops the whole import; Rate is below 100 at this point, so the
                    // added sets are rolled back.
                    Interaction.ShowNotificationDialog(Resources.RMC_ImportCSVFile_Error, Resources.MessageBox_Title_Error);
                    _progressContext.IsCancelled = true;
                    return;
                }

                currentIndex++;
                // Example: after the 3rd of 4 rows, 3 / 4 * 100 gives 75; after the last row it is
                // exactly 100.
                _progressContext.Rate = (int)(currentIndex / _csvFile.Records.Count * 100.0);
            }
            // Marks the progress context as ended after the last row; Rate is 100 by now, so the
            // completion handler keeps the new sets.
            _progressContext.IsCancelled = true;
        }

        /// <summary>
        /// Runs after the worker ends: it restores capacity, keeps or undoes the import according
        /// to Rate, and then restores notifications, constraints and the grid.
        /// </summary>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _setImportArgs.SetCategory.MaxCapacity -= _numberOfSets;
            _setImportArgs.SetCategory.RecSet.MaxPoolNum -= _numberOfSets;

            if (_progressContext.Rate < 100.0)
            {
                RemoveSets(_addingSets);
            }

            // Old records are removed only after a run that completed or stopped at capacity, so a
            // failed or cancelled import leaves the original sets in place.
            if (_deleteExistRecords && _progressContext.Rate >= 100.0)
            {
                ClearSets(_setsToDelete);
            }
            OnOperationCancelOrEnd();
        }

        /// <summary>
        /// Reports required headers that are missing from the file and valid headers matched by
        /// more than one column. Each valid header matched by exactly one column replaces that
        /// column's header, so later lookups use the valid name.
        /// </summary>
        protected override bool ValidateFileFormateNew(CsvFile csvFile, out List<string> errorList)
        {
            errorList = new List<string>();
            var multipleHeader = Resources.RMC_ImportCsv_FileDuplicateHeadings;
            // GetRequiredHeadersList adds and removes a temporary record on each call, and
            // GetValidHeadersList calls it again.
            foreach (var requiredHeader in GetRequiredHeadersList())
            {
                if (!GetFieldHeader(csvFile, requiredHeader).Any())
                {
                    errorList.Add(Resources.RMC_ImportCsv_FileMissingHeadings + " " + requiredHeader);
                }
            }

            foreach (var validHeader in GetValidHeadersList())
            {
                var fieldHeaders = GetFieldHeader(csvFile, validHeader);
                if (fieldHeaders.Count > 1)
                {
                    multipleHeader += validHeader + Resources.STR_COMMA;
                }
                else
                {
                    if (fieldHeaders.Count == 1)
                    {
                        // The header is replaced at the same index, so column order and row values
                        // stay aligned.
                        var index = csvFile.Headers.IndexOf(fieldHeaders[0]);
                        csvFile.Headers.RemoveAt(index);
                        csvFile.Headers.Insert(index, validHeader);
                    }
                }
            }
            // The text differs from the bare resource only if at least one duplicate was appended;
            // Substring then drops its last character before it is reported.
            if (multipleHeader != Resources.RMC_ImportCsv_FileDuplicateHeadings)
            {
                multipleHeader = multipleHeader.Substring(0, multipleHeader.Length - 1);
                errorList.Add(multipleHeader);
            }

            return !errorList.Any();
        }

        /// <summary>
        /// Deletes the pre-import records by UUID, then refreshes the whole top-level set.
        /// </summary>
        private void ClearSets(IEnumerable<string> uuids)
        {
            RMCBLLFactory.Get_EditorOperations_SingleInstance().DeleteRecords(_setImportArgs.SetCategory.RecSet, uuids.ToList());
            ConfigEditorUtility.NotifyWholeSetRefresh(_setImportArgs.SetCategory.GetTopLevelSet(), true);
        }

        /// <summary>
        /// Undoes this run by deleting the records whose keys are in _addingSets, with a full
        /// refresh of the top-level set before and after the deletion.
        /// </summary>
        private void RemoveSets(IEnumerable<string> uuids)
        {
            ConfigEditorUtility.NotifyWholeSetRefresh(_setImportArgs.SetCategory.GetTopLevelSet(), true);
            RMCBLLFactory.Get_EditorOperations_SingleInstance().DeleteRecords(_setImportArgs.SetCategory.RecSet, uuids.ToList());
            ConfigEditorUtility.NotifyWholeSetRefresh(_setImportArgs.SetCategory.GetTopLevelSet(), true);
        }
        /// <summary>
        /// Accepts exactly one argument, which must be a SetImportArgs; anything else, including
        /// null, throws ArgumentException.
        /// </summary>
        protected override void ProcessParameters(params object[] paras)
        {
            //The following procedure disposes paramenters for importing csv file.
            if ((paras != null) && (paras.Count() == 1))
            {
                _setImportArgs = paras[0] as SetImportArgs;
                if (_setImportArgs == null)
                {
                    throw new ArgumentException();
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Takes the header names from the visible fields of a real record. Capacity is raised by
        /// one so a temporary record can be added, the names are read from the last set, and then
        /// the record is deleted and capacity restored.
        /// </summary>
        protected override IEnumerable<string> GetRequiredHeadersList()
        {
            _setImportArgs.SetCategory.MaxCapacity++;
            _setImportArgs.SetCategory.RecSet.MaxPoolNum++;
            RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(_setImportArgs.SetCategory.RecSet);
            // TotalNum - 1 indexes the record that AddOneRecord just appended.
            IRecord record = _setImportArgs.SetCategory.RecSet[_setImportArgs.SetCategory.RecSet.TotalNum - 1];
            Set topLevelSet = _setImportArgs.SetCategory.GetTopLevelSet();
            ConfigEditorUtility.NotifyWholeSetRefresh(topLevelSet, true);
            var requiredHeaders = _setImportArgs.SetCategory.Sets.Last().Fields.Where(x => x.IsVisible).Select(y => y.Name).ToList();
            RMCBLLFactory.Get_EditorOperations_SingleInstance().DeleteOneRecord(_setImportArgs.SetCategory.RecSet, record.UUID);
            ConfigEditorUtility.NotifyWholeSetRefresh(topLevelSet, true);
            _setImportArgs.SetCategory.MaxCapacity--;
            _setImportArgs.SetCategory.RecSet.MaxPoolNum--;
            return requiredHeaders;
        }

        /// <summary>
        /// Returns the same list as the required headers, so every valid header is also required.
        /// </summary>
        protected override IEnumerable<string> GetValidHeadersList()
        {
            return GetRequiredHeadersList();
        }

        /// <summary>
        /// Files for this command carry an alias row under the header row, and this value is passed
        /// to both parsers.
        /// </summary>
        protected override bool HasHeaderAliasRow()
        {
            return true;
        }

        /// <summary>
        /// Not used: this command imports the sets in its own worker (see ExecuteCmd), not through a
        /// batch operation of the base class.
        /// </summary>
        protected override AbstractBatchOp<string> GetImportBatchOp(CsvFile csvFile)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the workbook into the same CsvFile shape as the CSV path, so validation and import
        /// treat both kinds of file alike.
        /// </summary>
        protected override CsvFile PopulateExcel2Csv(string filePath, bool hasHeaderRow, bool hasHeaderAlias, bool hasRangeRow = false)
        {
            return new ExcelFile().Excel2Csv(filePath, hasHeaderRow, hasHeaderAlias, hasRangeRow);
        }

        /// <summary>
        /// Called once per run from the completion handler, whatever the outcome.
        /// </summary>
        private void OnOperationCancelOrEnd()
        {
            UnsuspendCollectionChangeNotifying();
            UnsuspendConstaintsValidation();
            RefreshSetGrid();
        }

        private void RefreshSetGrid()
        {
            ConfigEditorUtility.NotifyWholeSetRefresh(_setImportArgs.SetCategory.GetTopLevelSet(), true);
            // Checked after capacity is restored, so the warning appears when the category is
            // exactly full.
            if (_setImportArgs.SetCategory.Sets.Count == _setImportArgs.SetCategory.MaxCapacity)
            {
                Interaction.ShowNotificationDialog(Resources.RMC_Max_Records_Number_Exeeded, Resources.MessageBox_Title_Warning);
            }
        }

        private void SuspendCollectionChangeNotifying()
        {
            // Only an ObservableCollectionFast can suppress notifications; with any other
            // collection type nothing changes.
            var obsList = (_setImportArgs.SetCategory.Sets as ObservableCollectionFast<Set>);
            if (obsList != null)
            {
                obsList.SuppressNotification = true;
            }
        }

        private void UnsuspendCollectionChangeNotifying()
        {
            var obsList = (_setImportArgs.SetCategory.Sets as ObservableCollectionFast<Set>);
            if (obsList != null)
            {
                obsList.SuppressNotification = false;
            }
        }

        private void SuspendConstraintsValidation()
        {
            // Suspend constriant checking when import csv. To avoid ditry record reference.
            (_setImportArgs.SetCategory.RecSet as BLRecSet)?.ConManager.Disable();
        }

        private void UnsuspendConstaintsValidation()
        {
            //Enable constriant checking and remove dirty mark
            (_setImportArgs.SetCategory.RecSet as BLRecSet)?.ConManager.Enable();
            // The whole document is validated again because constraints were off while the records
            // were added.
            _setImportArgs.SetCategory.BLDocument.ValidateAllNodes();
        }
    }
}
