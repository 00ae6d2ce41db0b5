using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.Common.CommonUtility.ExcelFile;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using ResourcesWrapper = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper;
using Res = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Base class for commands that export data grid records to a file.
    /// </summary>
    public abstract class ExportGridToFileCommandBase<TRecordType> : CommandBase
    {
        #region Constructors

        /// <summary>
        /// Export commands run without the base class's two constructor arguments.
        /// </summary>
        protected ExportGridToFileCommandBase() : base(null, null) { }

        #endregion

        #region Override Methods

        /// <summary>
        /// Override this function to retrieve grid info and store it in the class
        /// </summary>
        protected abstract RMDataGridInfo GetDataGridInfo();

        /// <summary>
        /// Check if export functionality is allowed
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            // The role check comes first and disables export whatever the selection holds.
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
            {
                return false;
            }

            if (paras == null || !paras.Any())
            {
                return false;
            }

            var records = paras[0] as IEnumerable<TRecordType>;
            // Needs a non-empty sequence of TRecordType in the first parameter.
            return records != null && records.Any();
        }

        /// <summary>
        /// Export the selected records to a CSV file or an Excel file
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentException("Missing list of records to export.");
            }

            // Grid info has to be loaded before Initialize and before any column list is built,
            // because GetAllColumnsToExport reads it.
            dataGridInfo = GetDataGridInfo();
            Initialize(paras);

            var records = paras[0] as IEnumerable<TRecordType>;
            if (records != null && records.Any())
            {
                string exportFileName = null;
                try
                {
                    // A null or empty path means the save dialog was cancelled; nothing is written
                    // and no message is shown.
                    exportFileName = GetExportFilePath();
                    if (string.IsNullOrEmpty(exportFileName))
                    {
                        return null;
                    }

                    // The header list, the readable header list and every data row all come from
                    // GetAllColumnsToExport, so their columns line up in the same order.
                    var headerList = GetHeaderList();
                    var readableHeaderList = GetReadableHeaderList();
                    var dataRecordList = ConvertAllRecordsForExport(records);
                    
                    // Any extension other than .csv, compared without case, is written as Excel.
                    if (Path.GetExtension(exportFileName).Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
                    {
                        ExportToCSV(exportFileName, headerList, readableHeaderList, dataRecordList);
                    }
                    else
                    {
                        ExportToExcel(exportFileName, headerList, readableHeaderList, dataRecordList);
                    }

                    Interaction.ShowNotificationDialog(Res.Message_Export_successful, Res.ExportDevicesAction_Title);
                }
                catch (CommonException ex)
                {
                    var message = Res.RMC_ExportFile_Error + " " + ResourcesWrapper.GetResourceValue(ex.ErrorId);
                    Interaction.ShowNotificationDialog(message, Res.Validator_MessageBox_Caption);
                }
                catch (IOException ex)
                {
                    var message = string.Empty;
                    // The low 16 bits of HResult carry the Win32 error code, for example
                    // 0x80070070 & 0xFFFF = 112.
                    var errorCode = ex.HResult & 0xFFFF;
                    // OutOfDiskSpace or FileIsTooLargeError
                    if (errorCode == 112 || errorCode == 39)
                    {
                        message = Res.RMC_ExportFile_Error + " " + String.Format(CultureInfo.InvariantCulture, Res.No_Enough_Space_On_The_Disk);

                        // A partly written file is deleted after a disk-space failure, and any
                        // error from that delete is ignored.
                        if (!string.IsNullOrEmpty(exportFileName) && File.Exists(exportFileName))
                        {
                            try
                            {
                                File.Delete(exportFileName);
                            }
                            catch
                            {
                                // ignored
                            }
                        }
                    }
                    else
                    {
                        message = Res.RMC_ExportFile_Error + " " + String.Format(CultureInfo.InvariantCulture, Res.The_Process_Cannot_Access_File, exportFileName);
                    }

                    Interaction.ShowNotificationDialog(message, Res.Validator_MessageBox_Caption);
                }
                catch (UnauthorizedAccessException)
                {
                    var message = Res.RMC_ExportFile_Error + " " + String.Format(CultureInfo.InvariantCulture, Res.RMC_ExportFile_Access_Error, exportFileName);
                    Interaction.ShowNotificationDialog(message, Res.Validator_MessageBox_Caption);
                }
                catch (Exception ex)
                {
                    // Unexpected errors are logged, and the user sees only a generic export error.
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "Method:ExportToExcelFile");
                    Interaction.ShowNotificationDialog(Res.RMC_ExportFile_Error, Res.Validator_MessageBox_Caption);
                }
            }

            return null;
        }

        /// <summary>
        /// Initialize the batchop command for advance.
        /// </summary>
        /// <param name="paras">The parameters get from the command.</param>
        protected virtual void Initialize(params object[] paras)
        {
        }

        /// <summary>
        /// Convert the header name in the UI to a new header name for export.
        /// </summary>
        /// <param name="fieldName">The original header</param>
        /// <returns>The header that will be used in the export file.</returns>
        protected virtual string ConvertFieldNameToHeader(string fieldName)
        {
            // By default the header is the grid field name unchanged.
            return fieldName;
        }

        /// <summary>
        /// Convert the value in the UI to a new value for export.
        /// 
        /// Checkbox in UI is considered as exporting as "True" or "False". Derived class can process as needed.
        /// </summary>
        /// <param name="fieldName">The headname to ensure the right value expected.</param>
        /// <param name="value">The original cell value in the UI</param>
        /// <param name="record">The original record in the UI.</param>
        /// <returns>The cell value that will be used in the export file.</returns>
        protected virtual string ConvertFieldValueForExport(string fieldName, object value, TRecordType record)
        {
            if (value != null)
            {
                // Uses the value's own ToString, so a bool exports as "True" or "False"; a null
                // becomes an empty cell.
                return value.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Define the condition to decide if it is column shoule be exported or not.
        /// </summary>
        /// <param name="columnInfo">The name of the column.</param>
        /// <returns>If the column should be exported or not.</returns>
        protected virtual bool ExportColumnSelector(RMDataGridColumnInfo columnInfo)
        {
            return true;
        }

        /// <summary>
        /// Get the extra columns that should be defined.
        /// For example, ALIAS and alias type columns, the column shouldn't be added in XAML
        /// </summary>
        /// <returns></returns>
        protected virtual ICollection<RMDataGridColumnInfo> GetExtraExportColumns()
        {
            return new List<RMDataGridColumnInfo>();
        }

        #endregion

        #region Private Methods

        private IEnumerable<RMDataGridColumnInfo> GetAllColumnsToExport()
        {
            // Union drops duplicate columns by the column type's equality, so an extra column
            // equal to a grid column is exported only once.
            return dataGridInfo.Columns.Where(ExportColumnSelector).Union(GetExtraExportColumns());
        }

        /// <summary>
        /// A cache to store the PropertyInfo after retrieving from the record object for speeding up.
        /// 
        /// Big amount of reflection call will take few seconds, it is a big performance penalty if grid is big.
        /// </summary>
        /// <param name="record">The current record</param>
        /// <param name="propertyName">The property name to store</param>
        /// <returns></returns>
        private PropertyInfo GetPropertyInfo(TRecordType record, string propertyName)
        {
            // The cache is keyed by property name only and assumes every record has the same
            // runtime type. Misses are cached as null too, so a missing property is looked up only
            // once.
            if (propertyInfoCache.ContainsKey(propertyName))
            {
                return propertyInfoCache[propertyName];
            }

            // Looks up the record's runtime type, so a null record throws here.
            PropertyInfo propertyInfo = record.GetType().GetProperty(propertyName);
            propertyInfoCache.Add(propertyName, propertyInfo);

            return propertyInfo;
        }

        /// <summary>
        /// Convert the data record to the general record with the power of reflection.
        /// </summary>
        /// <param name="record">The record with the specified record type.</param>
        /// <returns></returns>
        private List<string> ConvertRecordForExport(TRecordType record)
        {
            var convertedDataRecord = new List<string>();

            // Recomputed for every record, so overrides of ExportColumnSelector and
            // GetExtraExportColumns must return the same columns in the same order each time.
            var columnsToExport = GetAllColumnsToExport();

            foreach (var columnInfo in columnsToExport)
            {
                var fieldName = columnInfo.FieldName;

                // get the value of the target cell
                object fieldData = GetFieldValue(fieldName, record);

                // handle to variable cell changed handle. For example, alias
                var dataValueForExport = ConvertFieldValueForExport(columnInfo.FieldName, fieldData, record);

                convertedDataRecord.Add(dataValueForExport);
            }

            return convertedDataRecord;
        }

        /// <summary>
        /// Use reflection to read value for the record
        /// </summary>
        protected virtual object GetFieldValue(string fieldName, TRecordType record)
        {
            // A field with no matching public property exports as null and becomes an empty cell
            // by default.
            PropertyInfo propertyInfo = GetPropertyInfo(record, fieldName);
            if (propertyInfo != null)
            {
                return propertyInfo.GetValue(record);
            }

            return null;
        }

        /// <summary>
        /// Convert the data record to the general record with the power of reflection.
        /// </summary>
        /// <param name="records">The record with the specified record type.</param>
        private List<List<string>> ConvertAllRecordsForExport(IEnumerable<TRecordType> records)
        {
            var dataRecords = new List<List<string>>();
            foreach (var record in records)
            {
                var dataRecord = ConvertRecordForExport(record);
                dataRecords.Add(dataRecord);
            }

            return dataRecords;
        }

        /// <summary>
        /// Convert the data grid header name to the header name for export
        /// </summary>
        private List<string> GetHeaderList()
        {
            var headerList = new List<string>();

            var columnsToExport = GetAllColumnsToExport();

            foreach (var columnInfo in columnsToExport)
            {
                var fieldName = columnInfo.FieldName;
                var value = ConvertFieldNameToHeader(fieldName);
                headerList.Add(value);
            }

            return headerList;
        }

        /// <summary>
        /// Convert the UI data grid header name to reable header name for export
        /// </summary>
        /// <returns></returns>
        private List<string> GetReadableHeaderList()
        {
            var headerList = new List<string>();

            var columnsToExport = GetAllColumnsToExport();

            foreach (var columnInfo in columnsToExport)
            {
                var value = columnInfo.FieldUIString;
                headerList.Add(value);
            }

            return headerList;
        }

        /// <summary>
        /// Show save file dialog and get export file path.
        /// </summary>
        /// <returns>Export file path.</returns>
        protected string GetExportFilePath()
        {
            // Returns null or empty when the user cancels.
            return Interaction.ShowSaveFileDialogForGridToFile(string.Empty);
        }

        /// <summary>
        ///  Export result into csv file .
        /// </summary>
        /// <param name="fileName">Result file name</param>
        /// <param name="headerList">Header detail .</param>
        /// <param name="dataRecords">Export data records .</param>
        /// <param name="includeSeperator">Include seperator or not</param>
        protected void ExportToCSV(string fileName, List<string> headerList, List<string> headerListAlias, List<List<string>> dataRecords, bool includeSeperator = true)
        {
            var csvFile = new CsvFile();
            // The aliases are passed after the data records, an order that differs from this
            // method's own parameters.
            csvFile.ExportToCSV(fileName, headerList, dataRecords, headerListAlias, null, includeSeperator);
        }

        /// <summary>
        /// Export result to excel file .
        /// </summary>
        /// <param name="fileName">Result file name</param>
        /// <param name="headerList">Header detail .</param>
        /// <param name="dataRecords">Export data records .</param>
        private void ExportToExcel(string fileName, List<string> headerList, List<string> headerListAlias, List<List<string>> dataRecords)
        {
            var excelFile = new ExcelFile();

            excelFile.ExportToExcel(fileName, headerList, dataRecords, headerListAlias);
        }

        #endregion

        #region Private Variables and Constants

        private RMDataGridInfo dataGridInfo;

        private readonly Dictionary<string, PropertyInfo> propertyInfoCache = new Dictionary<string, PropertyInfo>();

        #endregion
    }
}
