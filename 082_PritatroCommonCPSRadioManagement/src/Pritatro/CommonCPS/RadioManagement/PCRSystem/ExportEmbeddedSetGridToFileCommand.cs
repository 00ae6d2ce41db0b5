/*
 * Exports a list of Set records to a CSV or Excel file, with one row per record and one column per
 * requested field. ExecuteCmd checks its three parameters, gets a target path, calls ExportToFile,
 * and turns each kind of failure into a notification dialog. ExportToFile first builds a map from
 * field name to column position, using the first record's fields matched against the requested
 * column names. It then builds the header, validation-hint and data arrays, all sized and placed
 * by that map. The file extension decides which writer receives the arrays.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using BL.Core;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls.CustomControls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using ResourceRepository = Pritatro.CommonCPS.ResourceRepository;

using ResourcesRepository = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.Converters;
using BL.Core.Interface;
using System.Collections;
using System.Reflection.Emit;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Common.CommonUtility.ExcelFile;
using System.Text;
using RFResourceRepository;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.PCRSystem
{
    public class ExportEmbeddedSetGridToFileCommand : ExportGridToFileCommandBase<Set>
    {
        /// <summary>
        /// Set to true, so ExportToFile merges each column's validation text into its readable
        /// header and passes null to the writers as the validation list.
        /// </summary>
        private readonly bool _removeValidationHeader = true;
        protected override RMDataGridInfo GetDataGridInfo()
        {
            // No grid info is supplied; ExecuteCmd takes the records and column names only from
            // its parameters.
            return null;
        }

        /// <summary>
        /// Exports the given list of records to a file.
        /// </summary>
        /// <param name="paras"> A list of 3 parameters:
        /// records - a list of all records to export
        /// columnList - a list of property names (as strings) that should be exported
        /// realNameColumnList - a list of the user readable property names</param>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Fewer than three parameters throws, while parameters of the wrong type or empty
            // lists return null below without showing any dialog.
            if (paras == null || paras.Count() < 3)
            {
                throw new ArgumentException("Missing list of records to export.");
            }

            // The as casts yield null for parameters of the wrong type, and the next check turns
            // that into an early return.
            var columnList = paras[1] as IEnumerable<string>;
            var realNameColumnList = paras[2] as IEnumerable<string>;
            var records = paras[0] as IEnumerable<Set>;
            if (records == null || columnList == null || realNameColumnList == null || !records.Any() || !columnList.Any() || !realNameColumnList.Any())
            {
                return null;
            }

            // Declared outside the try so the catch handlers can name the file and delete a partly
            // written file; it stays null if GetExportFilePath throws.
            string fileName = null;
            try
            {
                // A null or empty path ends the command without writing anything or showing a
                // dialog.
                fileName = GetExportFilePath();
                if (string.IsNullOrEmpty(fileName))
                {
                    return null;
                }
                ExportToFile(fileName, records, columnList, realNameColumnList);
                // The success dialog is reached only when ExportToFile returns without throwing.
                Interaction.ShowNotificationDialog(ResourcesRepository.Message_Export_successful, ResourcesRepository.ExportDevicesAction_Title);
            }
            catch (CommonException be)
            {
                // The exception's ErrorId is looked up as resource text and appended to the
                // generic export error.
                Interaction.ShowNotificationDialog(ResourcesRepository.RMC_ExportFile_Error + " " + Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(be.ErrorId), ResourcesRepository.Validator_MessageBox_Caption);
            }
            catch (IOException ex)
            {
                var errorString = string.Empty;
                // Keeps only the low 16 bits of the HResult, so an HResult of 0x80070027 gives 39.
                var win32ErrorNumber = ex.HResult & 65535;
                // These two codes get the no-space message, and the file written so far is
                // removed.
                if (win32ErrorNumber == 112 ||
                        win32ErrorNumber == 39)
                {
                    errorString = ResourcesRepository.RMC_ExportFile_Error + " " + String.Format(CultureInfo.InvariantCulture, ResourcesRepository.No_Enough_Space_On_The_Disk);
                    if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                    {
                        try
                        {
                            // Any failure while deleting is swallowed so that the original error
                            // is still the one reported.
                            File.Delete(fileName);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // Every other IO error is reported as a file access problem, with the path in
                    // the message.
                    errorString = ResourcesRepository.RMC_ExportFile_Error + " " + String.Format(CultureInfo.InvariantCulture, ResourcesRepository.The_Process_Cannot_Access_File, fileName);
                }
                Interaction.ShowNotificationDialog(errorString, ResourcesRepository.Validator_MessageBox_Caption);
            }
            catch (UnauthorizedAccessException)
            {
                var errorString = ResourcesRepository.RMC_ExportFile_Error + " " + String.Format(CultureInfo.InvariantCulture, ResourcesRepository.RMC_ExportFile_Access_Error, fileName);
                Interaction.ShowNotificationDialog(errorString, ResourcesRepository.Validator_MessageBox_Caption);
            }
            catch (Exception ex)
            {
                // Any other exception is logged under a method tag and shown with only the generic
                // export error.
                LogManager.GetLogger(CommonBase.LoggerName.RMCLoggerName).Error(ex, "Method:ExportToExcelFile");
                Interaction.ShowNotificationDialog(ResourcesRepository.RMC_ExportFile_Error, ResourcesRepository.Validator_MessageBox_Caption);
            }

            // The command returns null on every path that does not throw.
            return null;
        }

        private void ExportToFile(string fileName, IEnumerable<Set> dataRecords, IEnumerable<string> columnList, IEnumerable<string> realNameColumnList)
        {
            // The index map must come first, because every array built below is sized and filled
            // by its positions.
            var indexes = GetSortedFieldIndexes(dataRecords, columnList);
            var headerList = GetHeaderList(dataRecords, indexes);
            var readableHeaderList = GetReadableHeaderList(realNameColumnList);
            var validationHeaderList = GetValidationHeaderList(dataRecords, indexes);
            var dataValues = ConvertAllRecordsForExport(dataRecords, indexes);
            if (_removeValidationHeader)
            {
                // Each readable header and its validation text are paired by position; readable
                // headers past the last matched column get an empty validation text.
                for (int index = 0; index < readableHeaderList.Length; index++)
                {
                    // For example, readable header "Power" with validation "1-16" becomes
                    // "Power\n1-16". Readable names follow realNameColumnList order, while
                    // validation texts sit at columnList positions, so the two lists must
                    // correspond position by position.
                    readableHeaderList[index] = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", readableHeaderList[index], index < validationHeaderList.Length ? validationHeaderList[index] : string.Empty);
                }
                validationHeaderList = null;
            }
            // The extension is compared without regard to case, so ".CSV" also goes to the CSV
            // writer; any other extension, or none, goes to the Excel writer.
            if (Path.GetExtension(fileName).Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
            {
                var csvFile = new CsvFile();
                csvFile.ExportToCSV(fileName, headerList, readableHeaderList, validationHeaderList, dataValues);
            }
            else
            {
                var excelFile = new ExcelFile();
                excelFile.ExportToExcel(fileName, headerList, readableHeaderList, validationHeaderList, dataValues);
            }
        }

        /// <summary>
        /// Maps each field name of the first record to its position in columnList, using ordinal,
        /// case-sensitive matching, with the first match winning because of the break. Fields that
        /// are not listed are left out. For example, columns ["A","B","C"] and fields B, C, X give
        /// {B:1, C:2}. ExecuteCmd guarantees that at least one record exists before First is
        /// called.
        /// </summary>
        private Dictionary<string, int> GetSortedFieldIndexes(IEnumerable<Set> dataRecords, IEnumerable<string> columnList)
        {
            var ret = new Dictionary<string, int>();
            foreach (var field in dataRecords.First().Fields)
            {
                int columnIndex = 0;
                foreach (var col in columnList)
                {
                    if (col.Equals(field.Name))
                    {
                        ret[col] = columnIndex;
                        break;
                    }
                    columnIndex++;
                }
            }
            return ret;
        }

        private string[] GetHeaderList(IEnumerable<Set> dataRecords, Dictionary<string, int> indexes)
        {
            // Sized to hold the highest matched position; names in columnList that are not fields
            // leave empty columns.
            var headerList = new string[GetColumnCount(indexes)];
            // Header cells hold the internal field names; readable names are kept separately in
            // GetReadableHeaderList.
            foreach (var field in dataRecords.First().Fields)
            {
                if (indexes.TryGetValue(field.Name, out int index))
                {
                    headerList[index] = field.Name;
                }
            }
            return headerList;
        }

        private static int GetColumnCount(Dictionary<string, int> indexes)
        {
            // The count is the highest position plus one, so {B:1, C:2} gives 3 columns, with
            // column 0 left null. An empty map gives zero columns.
            return indexes.Count == 0 ? 0 : indexes.Values.Max() + 1;
        }

        /// <summary>
        /// Its length comes from realNameColumnList, not from the index map, so it can differ from
        /// the column count used by the other arrays.
        /// </summary>
        private string[] GetReadableHeaderList(IEnumerable<string> realNameColumnList)
        {
            var ret = new string[realNameColumnList.Count()];
            int index = 0;
            foreach (var name in realNameColumnList)
            {
                ret[index] = name;
                index++;
            }
            return ret;
        }

        /// <summary>
        /// Builds one hint per matched column from the first record's field type. Range fields give
        /// min-max, string fields give their maximum length, list fields give one "display = key"
        /// line per visible choice, bool fields give true=1 and false=0, and any other field gives
        /// an empty hint.
        /// </summary>
        private string[] GetValidationHeaderList(IEnumerable<Set> dataRecords, Dictionary<string, int> indexes)
        {

            var headerList = new string[GetColumnCount(indexes)];
            foreach (var field in dataRecords.First().Fields)
            {

                if (indexes.TryGetValue(field.Name, out int index))
                {
                    if (field as RangeField != null)
                    {
                        var rangeField = field as RangeField;
                        headerList[index] = rangeField.Min.ToString() + "-" + rangeField.Max.ToString();
                    }
                    else if (field as StringField != null)
                    {
                        var stringField = field as StringField;
                        headerList[index] = string.Format(CultureInfo.InvariantCulture, "{0}: {1}", ResourceRepository.Resources.RMC_MaxLenght, stringField.MaxLength);
                    }
                    else if (field as ListField != null)
                    {
                        var listField = field as ListField;
                        // The key for each visible choice is found by matching the choice name in
                        // ValueChoiceMap. First throws when nothing matches, and ExecuteCmd
                        // reports that as a generic export error.
                        var listNode = listField.Node as global::BL.Core.BLListField;
                        List<string> tempValues = new List<string>();
                        var csv = new StringBuilder();
                        foreach (var item in listNode.AllChoices)
                        {
                            if (item.Visibility)
                            {
                                var key = listNode.ValueChoiceMap.First(m => m.Value.Name == item.Name).Key.ToString(CultureInfo.InvariantCulture);
                                var displayValue = RFResourceHelper.Instance().GetRFResourceByID(item.Name);
                                csv.Append(string.Format(CultureInfo.InvariantCulture, "{0} = {1}\n", displayValue, key));
                                tempValues.Add(key);
                            }
                        }
                        headerList[index] = csv.ToString();
                        // Removes the newline left after the last entry, so "Low = 0\nHigh = 1\n"
                        // becomes "Low = 0\nHigh = 1".
                        headerList[index] = headerList[index].TrimEnd();
                    }
                    else if (field as BoolField != null)
                    {
                        // This legend matches the 1 and 0 written for bool cells in
                        // ConvertAllRecordsForExport.
                        headerList[index] = string.Format(CultureInfo.InvariantCulture, "{0}=1\n{1}=0", ResourceRepository.Resources.RMC_True, ResourceRepository.Resources.RMC_False);
                    }
                    else
                    {
                        headerList[index] = $"";
                    }
                }
            }

            return headerList;

        }

        /// <summary>
        /// Rows follow the enumeration order of the records. Each record's fields are placed by
        /// name through the index map, so a record that lacks a mapped field leaves that cell null.
        /// </summary>
        private object[,] ConvertAllRecordsForExport(IEnumerable<Set> dataRecords, Dictionary<string, int> indexes)
        {
            var ret = new object[dataRecords.Count(), GetColumnCount(indexes)];
            int index = 0;
            foreach (var record in dataRecords)
            {
                foreach (var field in record.Fields)
                {
                    if (indexes.TryGetValue(field.Name, out int colIndex))
                    {
                        if (field as ListField != null)
                        {
                            var listField = field as ListField;
                            var list = listField.Node as BLListField;
                            // A list field is exported as the map key whose choice name equals the
                            // current value, which is the same key listed in its validation hint.
                            // First throws if no choice matches.
                            ret[index, colIndex] = list.ValueChoiceMap.First(x => x.Value.Name.Equals(list.Value)).Key;
                        }
                        else if (field as BoolField != null)
                        {
                            var boolField = field as BoolField;
                            ret[index, colIndex] = boolField.IsChecked ? 1 : 0;
                        }
                        else if (field as RangeField != null)
                        {
                            var rangeField = field as RangeField;
                            ret[index, colIndex] = rangeField.Value;
                        }
                        else if (field as StringField != null)
                        {
                            var textField = field as StringField;
                            ret[index, colIndex] = textField.Text;
                        }
                        else
                        {
                            // Field types not handled above are exported through ValueForCompare.
                            ret[index, colIndex] = field.ValueForCompare;
                        }
                    }
                }
                index++;
            }
            return ret;
        }
    }
}
