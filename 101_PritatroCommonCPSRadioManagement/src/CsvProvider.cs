/*
 * Reads a delimited text file of unit ids and aliases into lookup collections, using header names,
 * row filters and a delimiter taken from the application configuration. GetProvider hands out one
 * shared instance per file path, and its constructor loads the settings once. Every lookup call
 * reads the file again and parses it into a DataTable, header row first and then data rows split
 * by the quote-aware getCsvLine. It then finds the alias and unit-id columns and keeps the rows
 * that pass the filters. isCsvValid runs the same steps but stops at the first usable row, while
 * ParseTrunkSystemInfo is a separate static helper that formats system summaries.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Globalization;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Specialized;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public class CsvProvider : ICsvProvider
    {
        #region Fields
        /// <summary>
        /// Candidate header names for the value column, taken from the keyvalue setting whose key
        /// is "value" and split on "||".
        /// </summary>
        private string[] _unitIds;
        /// <summary>
        /// Candidate header names for the key column, taken from the keyvalue setting whose key is
        /// "key".
        /// </summary>
        private string[] _aliases;
        /// <summary>
        /// Static path shared by all calls: every lookup reads this path, and GetProvider compares
        /// against it to decide whether a new instance is needed.
        /// </summary>
        private static string CsvFilePath = string.Empty;
        /// <summary>
        /// Maps a header name, matched exactly against the trimmed header, to the cell value a row
        /// must hold to be kept.
        /// </summary>
        private IDictionary<string, string> filterdict;
        /// <summary>
        /// Only the "default" entry is read, by InitDelimiter.
        /// </summary>
        private IDictionary<string, char> delimiterdict;
        private static CsvProvider _singleInstance = null;
        #endregion


        /// <summary>
        /// Builds a new instance, and so reloads the settings, only when none exists or the
        /// requested path differs from the stored one. The same path reuses the instance, which
        /// still sees file changes because each lookup reads the file again.
        /// </summary>
        public static CsvProvider GetProvider(string csvFilePath)
        {
            // We don't know if anyone has updated the file since we last accessed it, so we need to re - open each time.
            if (_singleInstance == null || CsvFilePath != csvFilePath)
            {
                _singleInstance = new CsvProvider(csvFilePath);
            }
            return _singleInstance;
        }

        #region Constructors
        /// <summary>
        /// Field separator used by getCsvLine; it stays a comma unless InitDelimiter finds a
        /// "default" delimiter setting.
        /// </summary>
        private char _delimiter = ',';
        private CsvProvider(string csvFilePath)
        {
            CsvFilePath = csvFilePath;
            // A missing file throws FileNotFoundException, so no instance is created and
            // _singleInstance keeps its previous value.
            if (!new FileInfo(csvFilePath).Exists)
                throw new FileNotFoundException(csvFilePath);

            // Settings are read only here, so configuration changes take effect only when a new
            // instance is built.
            InitConfig();
        }

        private void InitConfig()
        {
            try
            {
                IList<ConsoleAliasesListSetting> settingList = ConfigurationManager.GetSection("userSettings/ConsoleAliasesListSettings") as IList<ConsoleAliasesListSetting>;
                string unitids = string.Empty;
                string aliases = string.Empty;
                filterdict = new Dictionary<string, string>();
                delimiterdict = new Dictionary<string, char>();
                // Items are applied in order, so a later keyvalue item with the same key
                // overwrites an earlier one.
                foreach (ConsoleAliasesListSetting item in settingList)
                {
                    if (item.type == "keyvalue")
                    {
                        if (item.key == "key")
                        {
                            aliases = item.value;
                            continue;
                        }
                        else if (item.key == "value")
                        {
                            unitids = item.value;
                            continue;
                        }
                    }
                    else if (item.type == "filter")
                    {
                        // A repeated filter key makes Add throw, and the catch below swallows it,
                        // leaving the remaining items and InitDelimiter unprocessed.
                        filterdict.Add(item.key, item.value);
                        continue;
                    }
                    else if (item.type == "delimiter")
                    {
                        // Convert.ToChar needs a value of exactly one character; anything else
                        // throws and ends up in the same catch.
                        delimiterdict.Add(item.key, Convert.ToChar(item.value, CultureInfo.InvariantCulture));
                        continue;
                    }
                }
                // Example: a value of "UnitID||Unit Id" gives two candidate names; empty segments
                // such as those from "||||" are dropped.
                _unitIds = unitids.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                _aliases = aliases.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                InitDelimiter();
            }
            catch (Exception)
            {
                
            }
        }
        #endregion
        #region Main Methods
        /// <summary>
        /// Builds the same pairs as getUnitIdAndAliasDict and copies them into a new dictionary in
        /// ascending key order, using the default string comparer. An empty source returns an empty
        /// dictionary without sorting.
        /// </summary>
        public IDictionary<string, string> getUnitIdAndSortedAliasDict()
        {
            IDictionary<string, string> retDict = new Dictionary<string, string>();
            IDictionary<string, string> unitIdAndAliasDict = getUnitIdAndAliasDict();
            if (unitIdAndAliasDict.Any() == false)
            {
                return retDict;
            }
            foreach (KeyValuePair<string, string> item in unitIdAndAliasDict.OrderBy(di => di.Key))
            {
                retDict.Add(item);
            }
            return retDict;           
        }
        public IDictionary<string, string> getUnitIdAndAliasDict()
        {
            // CSVToDataTableFromFile returns null when the file is gone or empty; the using block
            // and getUnitIdAndAliasDict(DataTable) both accept null and yield an empty dictionary.
            using (DataTable dt = CSVToDataTableFromFile(CsvFilePath, true))
            {
                return getUnitIdAndAliasDict(dt);
            }
        }
        public NameValueCollection getUnitIdAndAliasList()
        {
            // Same parsing as the dictionary variant, but repeated keys are kept rather than
            // collapsed.
            using (DataTable dt = CSVToDataTableFromFile(CsvFilePath, true))
            {
                return getUnitIdAndAliasList(dt);
            }
        }
        #endregion

        #region CSVHelper
        /// <summary>
        /// Returns the first column whose trimmed name matches one of the given names, ignoring case; null if none matches.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="arrayList"></param>
        /// <returns></returns>
        private DataColumn FindColumn(DataTable dt, string[] arrayList)
        {
            DataColumn column = null;
            if (dt != null)
            {
                foreach (DataColumn cc in dt.Columns)
                {
                    // Once a column has matched, later columns are still visited but ignored, so
                    // the first column in table order that matches any candidate wins; the header
                    // is trimmed, the candidate is not.
                    if (column == null)
                    {
                        foreach (string id in arrayList)
                        {
                            if (cc.ColumnName.Trim().ToUpperInvariant() == id.ToUpperInvariant())
                            {
                                column = cc;
                                break;
                            }
                        }
                    }
                }
            }
            return column;
        }

        /// <summary>
        /// Returns the columns of the table named in the filter dictionary, each with its filter value
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fdict"></param>
        /// <returns></returns>
        private IDictionary<DataColumn, string> FindFilterColumns(DataTable dt, IDictionary<string, string> fdict)
        {
            IDictionary<DataColumn, string> filterColumns = new Dictionary<DataColumn, string>();
            if (dt == null)
            {
                return filterColumns;
            }
            foreach (DataColumn c in dt.Columns)
            {
                foreach (var item in fdict)
                {
                    // Unlike FindColumn this comparison is case-sensitive; each column takes the
                    // value of the first filter entry whose key matches.
                    if (c.ColumnName.Trim() == item.Key)
                    {
                        filterColumns.Add(c, item.Value);
                        break;
                    }
                }
            }
            return filterColumns;
        }

        private void GetDataFromDataRow(ref string key, ref string value, DataRow dataRow, DataColumn keyColumn, DataColumn valueColumn, IDictionary<DataColumn, string> filterColumns)
        {
            if (dataRow != null && keyColumn != null && valueColumn != null)
            {
                // Filters combine as OR: one matching filter column is enough. Cells are compared
                // case-insensitively and without trimming. A row that matches none leaves key and
                // value unchanged, which callers preset to empty so the row is dropped.
                if (filterColumns != null && filterColumns.Any())
                {
                    foreach (KeyValuePair<DataColumn, string> item in filterColumns)
                    {
                        if (dataRow[item.Key].ToString().ToUpperInvariant() == item.Value.ToUpperInvariant())
                        {
                            key = dataRow[keyColumn].ToString();
                            value = dataRow[valueColumn].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    key = dataRow[keyColumn].ToString();
                    value = dataRow[valueColumn].ToString();
                }
            }
        }

        private IDictionary<string, string> getDictFromDataTable(DataTable dataTable, DataColumn keyColumn, DataColumn valueColumn, IDictionary<DataColumn, string> filterColumns)
        {
            IDictionary<string, string> ret = new Dictionary<string, string>();
            if (dataTable != null && keyColumn != null && valueColumn != null)
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // The first accepted row wins for each key. The check uses the raw key cell,
                    // so a row rejected by the filters does not reserve its key for later rows.
                    if (ret.ContainsKey(dataRow[keyColumn].ToString()) == false)
                    {
                        string key = string.Empty;
                        string value = string.Empty;
                        GetDataFromDataRow(ref key, ref value, dataRow, keyColumn, valueColumn, filterColumns);
                        // Rows whose key or value cell is empty are dropped; a short row's missing
                        // cells are DBNull, whose ToString gives an empty string.
                        if (string.IsNullOrEmpty(key) == false && string.IsNullOrEmpty(value) == false)
                        {
                            ret.Add(key, value);
                        }
                    }
                }
            }
            return ret;
        }

        private NameValueCollection getListFromDataTable(DataTable dataTable, DataColumn keyColumn, DataColumn valueColumn, IDictionary<DataColumn, string> filterColumns)
        {
            NameValueCollection ret = new NameValueCollection();
            if (dataTable != null && keyColumn != null && valueColumn != null)
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    string key = string.Empty;
                    string value = string.Empty;
                    GetDataFromDataRow(ref key, ref value, dataRow, keyColumn, valueColumn, filterColumns);
                    if (string.IsNullOrEmpty(key) == false && string.IsNullOrEmpty(value) == false)
                    {
                        // NameValueCollection.Add appends under an existing name, so every value
                        // for a repeated key is kept.
                        ret.Add(key, value);
                    }
                }
            }
            return ret;
        }

        private IDictionary<string, string> getUnitIdAndAliasDict(DataTable dt)
        {
            // The alias column supplies the keys and the unit-id column the values; if either is
            // not found the result is empty.
            DataColumn keyColumn = FindColumn(dt, _aliases);
            DataColumn valueColumn = FindColumn(dt, _unitIds);
            IDictionary<DataColumn, string> filterColumns = FindFilterColumns(dt, filterdict);
            return getDictFromDataTable(dt, keyColumn, valueColumn, filterColumns);
        }

        private NameValueCollection getUnitIdAndAliasList(DataTable dt)
        {
            DataColumn keyColumn = FindColumn(dt, _aliases);
            DataColumn valueColumn = FindColumn(dt, _unitIds);
            IDictionary<DataColumn, string> filterColumns = FindFilterColumns(dt, filterdict);
            return getListFromDataTable(dt, keyColumn, valueColumn, filterColumns);
        }
        private string ReadFromFile(string csvFilePath)
        {
            string csv = string.Empty;
            // FileShare.ReadWrite lets the read succeed while another process holds the file open
            // for writing.
            using (FileStream fileStream = new FileStream(csvFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Encoding.Default is the system's default code page, though StreamReader still
                // follows a byte-order mark if the file has one.
                using (TextReader txtReader = new StreamReader(fileStream, Encoding.Default))
                {
                    csv = txtReader.ReadToEnd();
                }
            }
            return csv;
        }
        private DataTable CSVToDataTableFromFile(string csvFilePath, bool isFirstRowHeader)
        {
            DataTable ret = null;
            if (File.Exists(csvFilePath))
            {
                string csv = ReadFromFile(csvFilePath);
                if (string.IsNullOrEmpty(csv) == false)
                {
                    ret = CSVToDataTableFromString(csv, isFirstRowHeader);
                }
            }
            return ret;
        }

        public bool isCsvValid()
        {
            return isCsvValid(CsvFilePath);
        }

        /// <summary>
        /// True only when the file exists, is non-empty, has both required columns and contains at
        /// least one row that yields a non-empty key and value after filtering.
        /// </summary>
        private bool isCsvValid(string csvFilePath)
        {
            if (File.Exists(csvFilePath))
            {
                string csv = ReadFromFile(csvFilePath);
                if (string.IsNullOrEmpty(csv) == false)
                {
                    return ValidityCSV(csv);
                }
            }
            return false;
        }

        private void ParseHeader(ref DataTable dt, string strHeader)
        {
            string[] HeaderSplitValue = null;
            HeaderSplitValue = getCsvLine(strHeader);
            for (int i = 0; i < HeaderSplitValue.Length; i++)
            {
                // A repeated header name is added only once, so the table can end up with fewer
                // named columns than header fields.
                if (dt.Columns.Contains(HeaderSplitValue[i]) == false)
                {
                    dt.Columns.Add(HeaderSplitValue[i]);
                }
            }
        }

        private DataRow ParseData(ref DataTable dt, string strData)
        {
            string[] RowSplitValue = null;
            RowSplitValue = getCsvLine(strData);
            //check whether datatable have the enough columns to hold these senorious data
            if (dt.Columns.Count < RowSplitValue.Length)
            {
                int exceedNumber = RowSplitValue.Length - dt.Columns.Count;
                for (int j = 0; j < exceedNumber; j++)
                {
                    dt.Columns.Add();
                }
            }
            return dt.Rows.Add(RowSplitValue);
        }
        #endregion


        #region Extended methods
        private string[] GetCsvRows(string csv)
        {
            // "\r\n" is listed first so a Windows line end counts as one break; blank lines are
            // removed, so no row is empty.
            return csv.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1306:SetLocaleForDataTypes", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "<Pending>")]
        private bool ValidityCSV(string csv)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(csv) == false)
            {
                dt = new DataTable();
                string[] csvRows = GetCsvRows(csv);
                if (csvRows != null && csvRows.Length > 0)
                {
                    ParseHeader(ref dt, csvRows[0]);
                    // Nulling the header slot lets the loop below start at zero while skipping it.
                    csvRows[0] = null;

                    DataColumn keyColumn = FindColumn(dt, _aliases);
                    DataColumn valueColumn = FindColumn(dt, _unitIds);
                    // Returns false before reading any data row when either required column is
                    // missing from the header.
                    if (keyColumn == null || valueColumn == null)
                    {
                        return false;
                    }
                    IDictionary<DataColumn, string> filterColumns = FindFilterColumns(dt, filterdict);
                    // Stops at the first row that yields a usable pair; later rows are never
                    // parsed.
                    for (int i = 0; i < csvRows.Length; i++)
                    {
                        if (csvRows[i] != null)
                        {
                            DataRow dr = ParseData(ref dt, csvRows[i]);
                            string key = string.Empty;
                            string value = string.Empty;
                            GetDataFromDataRow(ref key, ref value, dr, keyColumn, valueColumn, filterColumns);
                            if (string.IsNullOrEmpty(key) == false && string.IsNullOrEmpty(value) == false)
                            {
                                return true;
                            }
                        }
                    }
                }
//Suppression is OK here
                if (dt != null)
                {
                    dt.Dispose();
                }
//Suppression is OK here
            }

            return false;
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1306:SetLocaleForDataTypes", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "<Pending>")]
        private DataTable CSVToDataTableFromString(string csv, bool isFirstRowHeader)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(csv) == false)
            {
                dt = new DataTable();
                string[] csvRows = GetCsvRows(csv);
                if (csvRows != null && csvRows.Length > 0)
                {
                    // Without a header, every column is created by ParseData with a default name,
                    // so FindColumn cannot match any configured name.
                    if (isFirstRowHeader)
                    {
                        ParseHeader(ref dt, csvRows[0]);
                        csvRows[0] = null;
                    }
                    for (int i = 0; i < csvRows.Length; i++)
                    {
                        if (csvRows[i] != null)
                        {
                            ParseData(ref dt, csvRows[i]);
                        }
                    }
                }
            }
            return dt;
        }
        #endregion
        #region supporting delimiter "~, "
        #region support complex csv, including: a,b,"c,d","e""f", "g""h"i",j"k, "

        private void InitDelimiter()
        {
            char delimiter = ',';
            // Keys other than "default" are ignored.
            if (delimiterdict.Any() && delimiterdict.ContainsKey("default"))
            {
                delimiter = delimiterdict["default"];
            }
            _delimiter = delimiter;
        }

        private string[] getCsvLine(string csv)
        {
            return getCsvLine(csv, _delimiter);
        }

        /// <summary>
        /// Counts quote characters from the start and splits at a delimiter only when the count so
        /// far is even, that is, outside quotes, passing each field through ReplaceQuote. The text
        /// after the last split becomes lastSplit, which is split again from its right end. That
        /// second pass keeps an unbalanced quote from merging every field after it.
        /// </summary>
        private string[] getCsvLine(string csv, char delimiter)
        {
            List<string> ret = new List<string>();
            List<string> lastRet = new List<string>();
            if (string.IsNullOrEmpty(csv) == false)
            {
                int beginIndex = 0;
                int j = 0;
                string lastSplit = string.Empty;
                for (int i = 0; i < csv.Length; i++)
                {
                    if (csv[i] == '\"')
                    {
                        j++;
                    }
                    else if (csv[i] == delimiter)
                    {
                        if (j % 2 == 0)
                        {
                            ret.Add(ReplaceQuote(csv.Substring(beginIndex, i - beginIndex)));
                            beginIndex = i + 1;
                        }
                    }
                    // A delimiter as the last character sets beginIndex to Length, so no trailing
                    // empty field is produced: "a,b," gives two fields, "a" and "b".
                    if (i == csv.Length - 1 && beginIndex < csv.Length)
                    {
                        lastSplit = csv.Substring(beginIndex, i - beginIndex + 1);
                    }
                }
                if (!string.IsNullOrEmpty(lastSplit))
                {
                    beginIndex = 0;
                    j = 0;
                    // Example: for a,"b,c the forward pass yields "a" and leaves "b,c because the
                    // later comma sits after an odd quote count. Reversed as c,b" it splits into c
                    // and b", which are reversed back and give the fields a, "b and c.
                    string reString = Reverse(lastSplit);
                    for (int i = 0; i < reString.Length; i++)
                    {
                        if (reString[i] == '\"')
                        {
                            j++;
                        }
                        else if (reString[i] == delimiter)
                        {
                            if (j % 2 == 0)
                            {
                                lastRet.Add(ReplaceQuote(Reverse(reString.Substring(beginIndex, i - beginIndex))));
                                beginIndex = i + 1;
                            }
                        }
                        if (i == reString.Length - 1 && beginIndex < reString.Length)
                        {
                            lastRet.Add(ReplaceQuote(Reverse(reString.Substring(beginIndex, i - beginIndex + 1))));
                            beginIndex = i + 1;
                        }
                    }
                    // lastRet was filled from right to left, so it is reversed before being
                    // appended.
                    string[] lastFieldsInOrder = lastRet.ToArray();
                    Array.Reverse(lastFieldsInOrder);
                    ret.AddRange(lastFieldsInOrder);
                }
            }
            return ret.ToArray();
        }
        /// <summary>
        /// Prepends one character at a time; applying it twice restores the original string.
        /// </summary>
        private string Reverse(string str)
        {
            string reversed = string.Empty;
            foreach (char c in str)
            {
                reversed = c.ToString() + reversed;
            }
            return reversed;
        }
        private string ReplaceQuote(string csvValue)
        {
            string ret = csvValue;
            if (string.IsNullOrEmpty(csvValue) == false)
            {
                // Matches only when the value starts and ends with a quote, capturing everything
                // between them; for "e""f" the capture e""f becomes e"f. A value with a space
                // before its opening quote does not match, keeps its outer quotes and only has
                // doubled quotes collapsed.
                Match match = Regex.Match(csvValue, @"^""(.*?)""$");
                if (match.Success)
                {
                    ret = match.Result("${1}").Replace("\"\"", "\"");
                }
                else
                {
                    ret = ret.Replace("\"\"", "\"");
                }
            }
            return ret;
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns one SubType-Name-SystemId-HomeWacnId entry per summary. For each entry whose
        /// first dash-separated part is the text 4, it appends the name to result. It sets systemId
        /// and homeWacnId from the first such entry only; with no match both keep the caller's
        /// values. result must be supplied by the caller and always ends with "&lt;Customized&gt;".
        /// </summary>
        public static IList<string> ParseTrunkSystemInfo(IList<APXSystemInfoSummary> systemInfoSummaries, ref string systemId, ref string homeWacnId, ref IList<string> result)
        {
            IList<string> systemEntries = new List<string>();
            foreach (APXSystemInfoSummary systemInfoSummary in systemInfoSummaries)
            {
                systemEntries.Add(systemInfoSummary.SystemSubType.ToString() + @"-" + systemInfoSummary.SystemName + @"-" + systemInfoSummary.SystemId.ToString() + @"-" + systemInfoSummary.HomeWacnId.ToString());
            }
            int count = 0;
            foreach (String item in systemEntries)
            {
                if (item.Split(new char[] { '-' })[0] == 4.ToString(CultureInfo.InvariantCulture))
                {
                    string[] parts = item.Split(new char[] { '-' });
                    // Rejoining keeps dashes inside the name: "4-North-East-12-345" splits into
                    // five parts, joining two parts from index 1 gives "North-East", and the last
                    // two parts give systemId "12" and homeWacnId "345".
                    result.Add(string.Join("-", parts, 1, parts.Length - 3));
                    if (count == 0)
                    {
                        systemId = parts[parts.Length - 2];
                        homeWacnId = parts[parts.Length - 1];
                    }
                    count = count + 1;
                }
            }
            result.Add(@"<Customized>");
            return systemEntries;
        }
    }
}
