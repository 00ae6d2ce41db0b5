/*
 * Drives a file import: the user picks a file, CSV or Excel is parsed into a CsvFile, headers are
 * checked and normalized, and a batch op from the derived class processes the data. ExecuteCmd
 * calls the hooks in a fixed order: ProcessParameters, the file dialog, HasHeaderAliasRow,
 * parsing, ValidateFileFormateNew, the empty check, PreprocessImportData, then GetImportBatchOp.
 * Each failure before the batch op shows an error, hides the waiting indicator and returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.Common.Core;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility.ExcelFile;

using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Res = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public abstract class ImportFileToGridCommandBase : CommandBase
    {
        #region Constructors

        protected ImportFileToGridCommandBase() : base(null, null) { }

        #endregion

        #region Fields

        /// <summary>
        /// Set by ExecuteCmd from the open dialog before the later hooks run, so overrides such as
        /// GetImportBatchOp can read the chosen path.
        /// </summary>
        protected string filePath;

        #endregion

        #region Override Methods

        /// <summary>
        /// Tells both the CSV parser and the Excel conversion whether the file carries a header
        /// alias row.
        /// </summary>
        protected abstract bool HasHeaderAliasRow();

        /// <summary>
        /// Each of these must match at least one file header, trimmed and ignoring case, or
        /// validation reports it missing.
        /// </summary>
        protected abstract IEnumerable<string> GetRequiredHeadersList();

        /// <summary>
        /// Checked for duplicates; a single match has its file spelling replaced by this exact
        /// spelling.
        /// </summary>
        protected abstract IEnumerable<string> GetValidHeadersList();

        /// <summary>
        /// Get the bathc op to import the RadioCSV file.
        /// </summary>
        /// <param name="csvFile"></param>
        /// <returns></returns>
        protected abstract AbstractBatchOp<string> GetImportBatchOp(CsvFile csvFile);

        #endregion

        #region Member Methods

        /// <summary>
        /// Check if the import is allowed
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
            {
                return false;
            }

            return true;
        }

        protected virtual bool IsCsvOnlyImport()
        {
            return false;
        }

        /// <summary>
        /// Select a file to import , and import.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {            
            // Runs before the file dialog, so derived classes get their command parameters even
            // when the user then cancels.
            ProcessParameters(paras);
            filePath = Interaction.ShowOpenFileDialogForImportFromCSV(false);
            
            // A null or empty path means no file was chosen; the else branch only hides the
            // waiting indicator.
            if (!string.IsNullOrEmpty(filePath))
            {
                CsvFile csvFile;

                try
                {
                    bool hasHeaderAlias = HasHeaderAliasRow();
                    // The extension compare ignores case, so "data.CSV" takes the CSV path; any
                    // other extension, such as .xlsx, is converted, so the rest of the method
                    // works on a CsvFile either way.
                    if (Path.GetExtension(filePath).Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
                    {
                        csvFile = new CsvFile();
                        csvFile.Populate(filePath, true, hasHeaderAlias);
                    }
                    else
                    {
                        csvFile = PopulateExcel2Csv(filePath, true, hasHeaderAlias);
                    }                    
                }
                catch (CommonException ex)
                {
                    Interaction.ShowNotificationDialog(Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId), Res.MessageBox_Title_Error);
                    Interaction.HideWaitingIndicator();
                    return null;
                }
                catch (Exception)
                {
                    // Names the file without folder or extension, e.g. "C:\in\radios.xlsx" shows
                    // as "radios".
                    var errorMessage =
                        string.Format(CultureInfo.CurrentCulture, Res.RMC_ImportCsv_FileCantBeOpened,
                                      Path.GetFileNameWithoutExtension(filePath));
                    Interaction.ShowNotificationDialog(errorMessage, Res.MessageBox_Title_Error);
                    Interaction.HideWaitingIndicator();
                    return null;
                }

                List<string> errorList;

                // An override that returns false with an empty error list lets the import go on;
                // the base method never does that.
                if (!ValidateFileFormateNew(csvFile, out errorList))
                {
                    if (errorList.Any())
                    {
                        var errorMessage = new System.Text.StringBuilder();
                        foreach (string errorStr in errorList)
                        {
                            errorMessage.AppendLine(errorStr);
                        }
                        Interaction.ShowNotificationDialog(errorMessage.ToString(), Res.MessageBox_Title_Error);
                        Interaction.HideWaitingIndicator();
                        return null;
                    }
                }
                

                // Checked after header validation, so a file with correct headers but no data rows
                // gets the empty-file message rather than a header error.
                if (csvFile.RecordCount == 0)
                {
                    Interaction.ShowNotificationDialog(Res.RMC_ImportCSV_Empty, Res.MessageBox_Title_Error);
                    Interaction.HideWaitingIndicator();
                    return null;
                }

                // Preprocessing runs before the batch op is built, so the op sees the adjusted
                // data; ExecuteCmd returns null on this path as on every other.
                PreprocessImportData(csvFile);
                var importBatchOp = GetImportBatchOp(csvFile);
                this.ExecuteBatchOp(importBatchOp);
            }
            else
            {
                Interaction.HideWaitingIndicator();
            }

            return null;
        }

        protected virtual void ProcessParameters(params object[] paras)
        {

        }

        /// <summary>
        /// Preprocess the import data with the current settings.
        /// </summary>
        /// <remarks>
        /// It is the chilld class's reponsiblity to provide required parameters through the constructors.
        /// </remarks>
        /// <param name="csvFile">The imported RadioCSV file.</param>
        protected virtual void PreprocessImportData(CsvFile csvFile)
        {
        }

        protected List<string> GetFieldHeader(CsvFile csvFile, string fieldName)
        {
            // Returns the file's own spellings, not the trimmed ones, so callers can find them
            // with IndexOf; e.g. " radioid " and "RadioID" both match "RadioID".
            return csvFile.Headers.FindAll(h => h.Trim().Equals(fieldName, StringComparison.OrdinalIgnoreCase));
        }

        protected virtual bool ValidateFileFormateNew(CsvFile csvFile, out List<string> errorList)
        {
            errorList = new List<string>();
            // The builder starts as the duplicate message; if nothing is appended it still equals
            // that resource, which is how the later check detects duplicates.
            string errorMsg = Res.RMC_ImportCsv_FileDuplicateHeadings;
            var duplicateList = new System.Text.StringBuilder();
            duplicateList.Append(errorMsg);

            foreach (string header in this.GetRequiredHeadersList())
            {
                if (this.GetFieldHeader(csvFile, header).Any() == false)
                {
                    errorList.Add(Res.RMC_ImportCsv_FileMissingHeadings + " " + header);
                }
            }

            foreach (string header in this.GetValidHeadersList())
            {
                List<string> headerList = this.GetFieldHeader(csvFile, header);
                // Two or more matches count as a duplicate and are only recorded; those headers
                // stay unchanged.
                if (headerList.Count > 1) //find duplicate
                {
                    duplicateList.Append(header + Res.STR_COMMA);
                }
                else if (headerList.Count == 1)
                {
                    // Removing and inserting at the same index renames the header in place and
                    // keeps column order, e.g. " radioid " becomes "RadioID".
                    var index = csvFile.Headers.IndexOf(headerList[0]);
                    csvFile.Headers.RemoveAt(index);
                    csvFile.Headers.Insert(index, header);
                }
            }

            errorMsg = duplicateList.ToString();
            if (errorMsg != Res.RMC_ImportCsv_FileDuplicateHeadings)
            {
                // Drops the last character, the separator appended after the final duplicate name.
                errorMsg = errorMsg.Substring(0, errorMsg.Length - 1);
                errorList.Add(errorMsg);
            }

            return !errorList.Any();
        }

        protected virtual CsvFile PopulateExcel2Csv(string filePath, bool hasHeaderRow, bool hasHeaderAlias, bool hasRangeRow = false)
        {
            return new ExcelFile().Excel2Csv(filePath, hasHeaderRow, hasHeaderAlias, hasRangeRow);
        }

        #endregion
    }
}
