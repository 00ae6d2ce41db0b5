/*
 * Exports the sets of a SetCategory to a CSV or Excel file, with one row per set and one column
 * per header from the subclass. ExecuteCmd asks for a path, turns the headers into readable names
 * and builds the rows. It then writes the file with ExportToCSV when the extension is ".csv" and
 * with ExcelFile otherwise. Collection fields are walked recursively, and their child names are
 * prefixed with the child set's type. Integer values of HEX schema fields become "0x" hex, and
 * empty cells get the schema default or "". Failures are shown in notification dialogs, and a
 * disk-full error also deletes the file.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Common.CommonUtility.ExcelFile;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor;
using RFResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
#endregion

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public abstract class ExportSetToFileCommandBase: ExportGridToFileCommandBase<SetCategory>
    {
        /// <summary>
        /// The two codes are Win32 errors, compared against the low 16 bits of an exception's
        /// HResult.
        /// </summary>
        public const int Win32ErrorCodeRange = 0xFFFF;
        public const int Win32ErrorCode_ERROR_HANDLE_DISK_FULL = 39;
        public const int Win32ErrorCode_ERROR_DISK_FULL = 112;

        /// <summary>
        /// The same delimiter builds collection headers such as "Ch-Id" and splits them again in
        /// GetReadableHeaderName.
        /// </summary>
        private const string FieldNameJoinDelimiter = "-";

        public ExportSetToFileCommandBase()
        {
        }

        /// <summary>
        /// Gives the column keys in output order. Every row array is sized to this list and indexed
        /// by it.
        /// </summary>
        protected abstract string[] GetHeaderLists();

        /// <summary>
        /// Gives the schema fields, which are searched for the HEX export type and for default
        /// values.
        /// </summary>
        protected abstract List<ContactImportExportField> GetFlatFieldLists();

       
        #region override method

        /// <summary>
        /// paras[0] is expected to be a SetCategory, and the method returns null on every path.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Export data in the set to CSV file which is opened by Excel.
            var setCategory = paras[0] as SetCategory;
            // The path is declared outside the try so that the catch blocks can show it in
            // messages or delete the file.
            string exportFilePath = null;
            
            try
            {
                exportFilePath = GetExportFilePath();
                // A null or empty path, as from a cancelled dialog, ends the command with no file
                // written and no dialog shown.
                if (string.IsNullOrEmpty(exportFilePath))
                {
                    return null;
                }

                // Get header list and data record list from set category.
                var headerList = GetHeaderLists();
                // The readable names are parallel to headerList by index. The file gets both
                // lists: keys to place the data and readable names as titles.
                var headerReadableList = GetReadableHeaderNameList(headerList);

                var dataRecordList = GenerateSetCategoriesInList(headerList, setCategory);

                // Export data to CSV file.
                if (Path.GetExtension(exportFilePath).Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
                {
                    ExportToCSV(exportFilePath, headerList.ToList(), headerReadableList.ToList(), dataRecordList, false);
                }
                else
                {
                    new ExcelFile().ExportToExcel(exportFilePath, headerList.ToList(), dataRecordList, headerReadableList.ToList());
                }

                Interaction.ShowNotificationDialog(Resources.Message_Export_successful, Resources.ExportDevicesAction_Title);
            }
            catch (CommonException commonException)
            {
                // The ErrorId of the CommonException is used as a resource key for the text shown
                // to the user.
                LogManager.GetLogger(LoggerName.RMCLoggerName).Error(commonException, "Method:ExportToCSV", (string)null);
                Interaction.ShowNotificationDialog(
                    Resources.RMC_ExportFile_Error + " " +
                    ResourcesWrapper.GetResourceValue(commonException.ErrorId, null), Resources.Validator_MessageBox_Caption);
            }
            catch (IOException ex)
            {
                var warnString = string.Empty;
                // A Win32 error wrapped in an HResult sits in the low 16 bits. For example,
                // 0x80070070 & 0xFFFF gives 0x70, which is 112, the disk-full code.
                var errorCode = ex.HResult & Win32ErrorCodeRange;
                if (errorCode == Win32ErrorCode_ERROR_DISK_FULL ||
                    errorCode == Win32ErrorCode_ERROR_HANDLE_DISK_FULL)
                {
                    warnString = Resources.RMC_ExportFile_Error + " " + string.Format(CultureInfo.InvariantCulture,
                        Resources.No_Enough_Space_On_The_Disk);
                    // Only a disk-full failure removes the partial file. An error during that
                    // delete is swallowed, so the disk-full message still appears.
                    if (!string.IsNullOrEmpty(exportFilePath) && File.Exists(exportFilePath))
                    {
                        try
                        {
                            File.Delete(exportFilePath);
                        }
                        catch (Exception e)
                        {
                            
                        }
                        // remove the export file if it is generated
                    }
                }
                else
                {
                    // Every other IOException is reported with the access message, formatted with
                    // the export path.
                    warnString = Resources.RMC_ExportFile_Error + " " + string.Format(CultureInfo.InvariantCulture,
                        Resources.The_Process_Cannot_Access_File,
                        exportFilePath);
                }

                Interaction.ShowNotificationDialog(warnString, Resources.Validator_MessageBox_Caption);
            }
            catch (UnauthorizedAccessException)
            {
                var warnString = Resources.RMC_ExportFile_Error + " " + string.Format(CultureInfo.InvariantCulture,
                    Resources.RMC_ExportFile_Access_Error,
                    exportFilePath);
               
                Interaction.ShowNotificationDialog(warnString, Resources.Validator_MessageBox_Caption);
            }
            catch (Exception e)
            {
                // Any other exception is logged and shown only as the generic export-failed
                // message.
                LogManager.GetLogger(LoggerName.RMCLoggerName).Error(e, "Method:ExportToCSV", (string)null);
                Interaction.ShowNotificationDialog(Resources.RMC_ExportFile_Error, Resources.Validator_MessageBox_Caption);
            }

            return null;
        }

        protected override RMDataGridInfo GetDataGridInfo()
        {
            throw new System.NotImplementedException();
        }

        #endregion

        #region private method

        /// <summary>
        /// Returns the column key and its text. The key is the field name, prefixed as
        /// "collection-name" when a collection name is given. The text starts as ValueForCompare,
        /// and a ListField uses its ToString instead. A field is treated as HEX when some schema
        /// field whose ExportDataType is "hex" in any case has a delimited name equal to the key.
        /// The value must also parse as an int: "255" becomes "0xFF" and "-1" becomes "0xFFFFFFFF".
        /// A value such as "0x10" stays unchanged because int.TryParse fails on it.
        /// </summary>
        protected virtual KeyValuePair<string, string> GetFieldNameAndValue<TField>(
            List<ContactImportExportField> flatFieldLists, TField field, string collectionName = "")
            where TField : FieldBase
        {
            var fieldName = field.Name;
            var fieldValue = field.ValueForCompare;

            if (!string.IsNullOrEmpty(collectionName))
            {
                fieldName = string.Join(FieldNameJoinDelimiter, collectionName, fieldName);
            }

            if (field is ListField listField)
            {
                fieldValue = listField.ToString();
            }

            // If a field is an hex field, string value with 0x as prefix and uppercase Hex letters are required.
            var matchedExportField = flatFieldLists.FirstOrDefault(f =>
                f.ExportDataType != null && f.ExportDataType.ToUpper() == "HEX" &&
                f.GetNameWithCallTypeHeader(GetFieldNameJoinDelimiter()) == fieldName);
            if (matchedExportField != null && int.TryParse(fieldValue, out var tmpInt)) // if it is a digit
            {
                fieldValue = "0x" + (tmpInt).ToString("X");
            }

            return new KeyValuePair<string, string>(fieldName, fieldValue);
        }

        /// <summary>
        /// Changes the row arrays in place and copies them into lists. Only null cells change; an
        /// existing empty string stays as it is. The default index is the header position of each
        /// schema field that has a DefaultValue. A field whose name is not among the headers gets
        /// index -1, which no cell index matches. When two fields map to the same column, the first
        /// one listed wins. A null cell with no default becomes "".
        /// </summary>
        private List<List<string>> FillNullFieldWithEmptyStringOrDefaultValue
        (List<string[]> dataRecords, string[] headerList)
        {
            var result = new List<List<string>>();
            var defaultValues = new List<KeyValuePair<int, string>>();
            GetFlatFieldLists().Where(f=>f.DefaultValue != null).ToList().ForEach(f =>
            {
                defaultValues.Add(new KeyValuePair<int, string>( Array.IndexOf(headerList,f.GetNameWithCallTypeHeader(GetFieldNameJoinDelimiter())), f.DefaultValue));
            });
            foreach (var singleRowRecord in dataRecords)
            {
                var x = 0;
                while (x < singleRowRecord.Length)
                {
                    if (singleRowRecord[x] == null)
                    {
                        string keyValue = null;
                        if (defaultValues.Any(d => d.Key == x))
                        {
                            keyValue = defaultValues.First(d => d.Key == x).Value;
                        }

                        singleRowRecord[x] = keyValue ?? string.Empty;
                    }

                    x++;
                }

                result.Add(singleRowRecord.ToList());
            }

            return result;
        }

        /// <summary>
        /// Builds one row for each set, in the order of setCategory.Sets. Cells that no field sets
        /// stay null until the fill step. A later field with the same key overwrites an earlier
        /// value.
        /// </summary>
        private List<List<string>> GenerateSetCategoriesInList(string[] headerList, SetCategory setCategory)
        {
            var flatFieldLists = GetFlatFieldLists();
            var generatedRecords = new List<string[]>();

            foreach (var set in setCategory.Sets)
            {
                var singleRowArray = new string[headerList.Length];

                foreach (var field in set.Fields)
                {
                    ConvertFieldToCSVField(flatFieldLists, headerList, ref singleRowArray, field);
                }

                generatedRecords.Add(singleRowArray);
            }

            return FillNullFieldWithEmptyStringOrDefaultValue(generatedRecords, headerList);
        }

        /// <summary>
        /// A CollectionField with a SetCategory is not written itself. Each field of each child set
        /// recurses with that set's SetType as prefix, so deeper nesting keeps only the innermost
        /// set type in the key. A CollectionField whose SetCategory is null falls through and is
        /// written like a plain field.
        /// </summary>
        private void ConvertFieldToCSVField<TField>(List<ContactImportExportField> flatFieldLists, string[] headerList,
            ref string[] singleRowRecord, TField field, string collectionName = "") where TField : FieldBase
        {
            if (field is CollectionField collectionField)
            {
                var setCategory = collectionField.SetCategory;
                if (setCategory != null)
                {
                    foreach (var set in setCategory.Sets)
                    {
                        foreach (var childField in set.Fields)
                        {
                            ConvertFieldToCSVField(flatFieldLists, headerList, ref singleRowRecord, childField,
                                set.SetType);
                        }
                    }

                    return;
                }
            }

            var nameValuePair = GetFieldNameAndValue(flatFieldLists, field, collectionName);
            var fieldName = nameValuePair.Key;
            var fieldValue = nameValuePair.Value;

            // Fields whose key is not a header are dropped silently.
            if (!headerList.Contains(fieldName))
            {
                return;
            }

            // normal field
            var index = Array.IndexOf(headerList, fieldName);
            singleRowRecord[index] = fieldValue;
        }

        /// <summary>
        /// Returns false when paras is null or empty, when the first item is not a SetCategory, or
        /// when the category has no sets. errorMessage is filled only in the first case, and
        /// CanExecute discards it.
        /// </summary>
        private bool IsParamsValid(out SetCategory setCategory, out string errorMessage, params object[] paras)
        {
            setCategory = null;
            errorMessage = string.Empty;
            
            if (paras == null || !paras.Any())
            {
                errorMessage = "Missing list of records to export.";
                return false;
            }

            if (!(paras[0] is SetCategory))
            {
                return false;
            }

            setCategory = paras[0] as SetCategory;

            if (setCategory.Sets.Count <= 0)
            {
                return false;
            }

            return true;
        }

        public override bool CanExecute(params object[] paras)
        {
            SetCategory setCategory;
            string errorMessage;
            return IsParamsValid(out setCategory, out errorMessage, paras);
        }

        public string GetFieldNameJoinDelimiter()
        {
            return FieldNameJoinDelimiter;
        }

        public string[] GetReadableHeaderNameList(string[] headerList)
        {
            var readableHeaders = new string[headerList.Length];

            for (var i = 0; i < headerList.Length; i++)
            {
                readableHeaders[i] = GetReadableHeaderName(headerList[i]);
            }

            return readableHeaders;
        }

        /// <summary>
        /// Splits the header on the delimiter. With two or more parts, the last part is the field
        /// resource key and the first is the collection resource key, and any middle parts are
        /// ignored. For example, "Ch-Id" gives "&lt;Ch text&gt; - &lt;Id text&gt;". A missing Id
        /// resource falls back to "Id". A missing Ch resource drops the prefix, since GetString
        /// returns null.
        /// </summary>
        public string GetReadableHeaderName(string header)
        {
            var headerName = header; //The first level name
            var collectionHeaderName = ""; //The second level name
            var spilts = Regex.Split(header, FieldNameJoinDelimiter);
            if (spilts.Length >= 2)
            {
                headerName = spilts[spilts.Length - 1];
                collectionHeaderName = RFResources.ResourceManager.GetString(spilts[0]);
            }

            var readableHeader = RFResources.ResourceManager.GetString(headerName);
            if (string.IsNullOrEmpty(readableHeader)) //If this key does not exist.
            {
                readableHeader = headerName;
            }

            if (!string.IsNullOrEmpty(collectionHeaderName))
                readableHeader = collectionHeaderName + " - " + readableHeader;
            return readableHeader;
        }

        #endregion
    }

}
