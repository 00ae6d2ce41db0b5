using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Pritatro.CommonCPS.Common.CommonUtility.CSV
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Class to read and write csv files
    /// </summary>
    [Serializable]
    public sealed class CsvFile
    {
        /// <summary>
        /// Special character for CSV separator
        /// </summary>
        public const string CSVSeparatorDescription = "sep=,";

        /// <summary>
        /// The file header
        /// </summary>
        public readonly List<string> Headers = new List<string>();

        /// <summary>
        /// The file header alias
        /// </summary>
        public readonly List<string> HeaderAlias = new List<string>();

        /// <summary>
        /// The file header validation.
        /// </summary>
        public readonly List<string> HeaderValidation = new List<string>();

        /// <summary>
        /// All file records (rows after the header)
        /// </summary>
        public readonly CsvRecords Records = new CsvRecords();

        /// <summary>
        /// The CSV seperator
        /// </summary>
        public const string CSVSeparator = ",";

        /// <summary>
        /// The character used for wrapping containing CSV_Seperator characters 
        /// (or special characters that should not be trimmed if at the beginning or end of value)
        /// </summary>
        public const char QuoteChar = '"';

        /// <summary>
        /// A range row
        /// </summary>
        public bool HasHeaderRangeRow { get; set; }

        #region operators and accessors

        /// <summary>
        /// Number of header fields
        /// </summary>
        public int HeaderCount
        {
            get { return Headers.Count; }
        }

        /// <summary>
        /// Number of record fields
        /// </summary>
        public int RecordCount
        {
            get { return Records.Count; }
        }

        /// <summary>
        /// Access the specified record
        /// </summary>
        /// <param name="recordIndex">Zero based record index</param>
        /// <returns>The record if found, othewise null</returns>
        public CsvRecord this[int recordIndex]
        {
            get
            {
                return Records[recordIndex];
            }
        }

        /// <summary>
        /// Access the field value of a record
        /// </summary>
        /// <param name="recordIndex">The zero based record index</param>
        /// <param name="fieldIndex">The zero based field index</param>
        /// <returns>The value if found, othewise null</returns>
        public string this[int recordIndex, int fieldIndex]
        {
            get
            {
                // Unlike CsvRecord's own indexer, an out-of-range field index throws here instead
                // of returning an empty string.
                return Records[recordIndex].Fields[fieldIndex];
            }
            set
            {
                Records[recordIndex].Fields[fieldIndex] = value;
            }
        }

        /// <summary>
        /// Access the specified field value of a record
        /// </summary>
        /// <param name="recordIndex">The zero based record index</param>
        /// <param name="fieldName">The header field name</param>
        /// <returns>The value if found, othewise null</returns>
        public string this[int recordIndex, string fieldName]
        {
            get
            {
                CsvRecord record = Records[recordIndex];

                int fieldIndex = -1;

                // Header lookup is ordinal and case-sensitive, and the first matching header wins,
                // so duplicate header names resolve to the leftmost column.
                for (int idx = 0; idx < Headers.Count; idx++)
                {
                    if (Headers[idx].Equals(fieldName, StringComparison.Ordinal))
                    {
                        fieldIndex = idx;
                        break;
                    }
                }

                // A header index beyond this record's field count returns null, since records can
                // be shorter than the header row.
                if (fieldIndex >= 0 && fieldIndex < record.Fields.Count)
                {
                    return record.Fields[fieldIndex];
                }
                return null;
            }
            set
            {
                CsvRecord record = Records[recordIndex];

                int fieldIndex = -1;

                for (int idx = 0; idx < Headers.Count; idx++)
                {
                    if (Headers[idx].Equals(fieldName, StringComparison.Ordinal))
                    {
                        fieldIndex = idx;
                        break;
                    }
                }

                record.Fields[fieldIndex] = value;
            }
        }

        #endregion

        #region methods

        #region Populate data in the file

        /// <summary>
        /// Populates the in-memory data table from a CSV file
        /// </summary>
        /// <param name="filePath">The CSV file path</param>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row?</param>
        public void Populate(string filePath, bool hasHeaderRow, bool hasHeaderAlias)
        {
            Populate(filePath, null, hasHeaderRow, hasHeaderAlias, false);
        }

        /// <summary>
        /// Populates the in-memory data table from a CSV file
        /// </summary>
        /// <param name="filePath">The CSV file path</param>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row</param>
        /// <param name="trimColumns">If True</param>
        public void Populate(string filePath, bool hasHeaderRow, bool hasHeaderAlias, bool trimColumns)
        {
            Populate(filePath, null, hasHeaderRow, hasHeaderAlias, trimColumns);
        }

        /// <summary>
        /// Populates the in-memory data table from a CSV file
        /// </summary>
        /// <param name="filePath">The CSV file path</param>
        /// <param name="encoding">The file encoding</param>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row</param>
        /// <param name="trimColumns">If True</param>
        public void Populate(string filePath, Encoding encoding, bool hasHeaderRow, bool hasHeaderAlias, bool trimColumns)
        {
            using (CsvReader reader = new CsvReader(filePath, encoding))
            {
                reader.HasHeaderRow = hasHeaderRow;
                reader.HasHeaderAlias = hasHeaderAlias;
                // The range-row setting is taken from this instance's HasHeaderRangeRow, so set
                // that property before calling.
                reader.HasHeaderRangeRow = HasHeaderRangeRow;
                reader.TrimColumns = trimColumns;

                PopulateCsvFile(reader);
            }
        }

        /// <summary>
        /// Populates the in-memory data table from a CSV file
        /// </summary>
        /// <param name="stream">The CSV file path</param>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row</param>
        public void Populate(Stream stream, bool hasHeaderRow, bool hasHeaderAlias)
        {
            Populate(stream, null, hasHeaderRow, hasHeaderAlias, false);
        }

        /// <summary>
        /// Populates the in-memory data table from a CSV file
        /// </summary>
        /// <param name="stream">The CSV file path</param>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row</param>
        /// <param name="trimColumns">If True</param>
        public void Populate(Stream stream, bool hasHeaderRow, bool hasHeaderAlias, bool trimColumns)
        {
            Populate(stream, null, hasHeaderRow, hasHeaderAlias, trimColumns);
        }

        /// <summary>
        /// Populates the in-memory data table from a CSV file
        /// </summary>
        /// <param name="stream">The CSV file path</param>
        /// <param name="encoding">The file encoding</param>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row</param>
        /// <param name="trimColumns">If True</param>
        public void Populate(Stream stream, Encoding encoding, bool hasHeaderRow, bool hasHeaderAlias, bool trimColumns)
        {
            using (CsvReader reader = new CsvReader(stream, encoding)) { reader.HasHeaderRow = hasHeaderRow; reader.HasHeaderAlias = hasHeaderAlias; reader.HasHeaderRangeRow = HasHeaderRangeRow; reader.TrimColumns = trimColumns; PopulateCsvFile(reader); }
        }

        /// <summary>
        /// Populates the in-memory data table from a string containing CSV data
        /// </summary>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row</param>
        /// <param name="csvContent">The string containing CSV data</param>
        public void Populate(bool hasHeaderRow, bool hasHeaderAlias, string csvContent)
        {
            Populate(hasHeaderRow, hasHeaderAlias, csvContent, null, false);
        }

        /// <summary>
        /// Populates the in-memory data table from a string containing CSV data
        /// </summary>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row</param>
        /// <param name="csvContent">The string containing CSV data</param>
        /// <param name="trimColumns">True if fields should be trimmed</param>
        public void Populate(bool hasHeaderRow, bool hasHeaderAlias, string csvContent, bool trimColumns)
        {
            Populate(hasHeaderRow, hasHeaderAlias, csvContent, null, trimColumns);
        }

        /// <summary>
        /// Populates the in-memory data table from a string containing CSV data
        /// </summary>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="hasHeaderAlias">Is there a header alias row</param>
        /// <param name="csvContent">The string containing CSV data</param>
        /// <param name="encoding">The encoding to use</param>
        /// <param name="trimColumns">True if fields should be trimmed</param>
        public void Populate(bool hasHeaderRow, bool hasHeaderAlias, string csvContent, Encoding encoding, bool trimColumns)
        {
            using (CsvReader reader = new CsvReader(encoding, csvContent)) { reader.HasHeaderRow = hasHeaderRow; reader.HasHeaderAlias = hasHeaderAlias; reader.HasHeaderRangeRow = HasHeaderRangeRow; reader.TrimColumns = trimColumns; PopulateCsvFile(reader); }
        }

        /// <summary>
        /// Populates the in-memory data table from a string containing CSV data
        /// </summary>
        /// <param name="hasHeaderRow">Is there a header row</param>
        /// <param name="headers">The column names for the file... must be EXACTLY right</param>
        /// <param name="rows">The lists of rows to use</param>
        public void Populate(bool hasHeaderRow, List<string> headers, List<List<string>> rows)
        {
            // rows is always required. headers is required only when hasHeaderRow is true, and is
            // otherwise ignored.
            if (rows == null) { throw new ArgumentException(); }
            if (hasHeaderRow && headers == null) { throw new ArgumentException(); }

            // Headers and records are replaced, while HeaderAlias and HeaderValidation are left as
            // they were.
            Headers.Clear();
            Records.Clear();

            if (hasHeaderRow)
                headers.ForEach(h => Headers.Add(h));

            foreach (List<string> r in rows)
            {
                CsvRecord record = new CsvRecord();
                // Each row is copied as is into one record; rows are not checked against the
                // header count.
                r.ForEach(field => record.Fields.Add(field));
                Records.Add(record);
            }
        }

        /// <summary>
        /// Actually does the reading and population from the specified reader
        /// </summary>
        /// <param name="reader">The reader to get data from. It will not be closed, so
        /// the caller is responsible for closing it if necessary (which is likely).</param>
        private void PopulateCsvFile(CsvReader reader)
        {
            // Special rows are taken from the first records read, in the fixed order header,
            // alias, range, each only when its flag is set. With header and range rows but no
            // alias, record 1 gives Headers, record 2 gives HeaderValidation, and the rest are
            // data.
            Headers.Clear();
            HeaderAlias.Clear();
            HeaderValidation.Clear();
            Records.Clear();
            bool hasRead = false;
            bool hasReadAlias = false;
            bool hasReadRange = false;

            while (reader.ReadNextRecord())
            {
                if (reader.HasHeaderRow)
                {
                    if (!hasRead)
                    {
                        // Read the first record as headers
                        reader.Fields.ForEach(field => Headers.Add(field.Trim()));
                        hasRead = true;
                        continue;
                    }
                }
                if (reader.HasHeaderAlias)
                {
                    if (!hasReadAlias)
                    {
                        // Read the second record as aliases if they are there.
                        if (reader.Fields != null)
                            reader.Fields.ForEach(field => HeaderAlias.Add(field.Trim()));
                        hasReadAlias = true;
                        continue;
                    }
                }

                if (reader.HasHeaderRangeRow)
                {
                    if (!hasReadRange)
                    {
                        // Read the record as the header range validation
                        if (reader.Fields != null)
                            reader.Fields.ForEach(field => HeaderValidation.Add(field.Trim()));

                        hasReadRange = true;
                        continue;
                    }
                }


                // Records with no fields produce nothing.
                if (reader.Fields != null && reader.Fields.Any())
                {
                    // Read the record.
                    CsvRecord record = new CsvRecord();
                    reader.Fields.ForEach(field => record.Fields.Add(field));
                    // only add record if row is not comment.
                    // check first cell in row if it starts with comment tag
                    if (!record.Fields[0].StartsWith("//", StringComparison.Ordinal))
                    {
                        Records.Add(record);
                    }
                }

                
            }
        }

        #endregion

        #region Export to the file

        /// <summary>
        /// Used to export the CSV structure to a file
        /// </summary>
        /// <param name="fileName">The file to export to, including the path structure</param>
        /// <param name="headerList">List of header fields</param>
        /// <param name="dataRecords">List of lists which is basically the sheet data</param>
        /// <param name="headerListAlias">Alias of the list of headers, used for human readability</param>
        /// <param name="headerValidationList">List of header validation fields</param>
        /// <param name="includeSeperator">true if we should include the 'sep' header character, false if no; default to true</param>
        public void ExportToCSV(string fileName, List<string> headerList, List<List<string>> dataRecords, List<string> headerListAlias = null, List<string> headerValidationList = null, bool includeSeperator = true)
        {
            // Fills this instance's lists from the arguments and writes them. Nothing is cleared
            // first, so anything already loaded into Headers, Records or the other lists is
            // written as well.
            using (CsvWriter writer = new CsvWriter())
            {
                writer.WriteSeparator = includeSeperator;

                if (headerList != null)
                {
                    Headers.AddRange(headerList);
                }

                if (headerListAlias != null)
                {
                    HeaderAlias.AddRange(headerListAlias);
                }

                if (headerValidationList != null)
                {
                    HeaderValidation.AddRange(headerValidationList);
                }

                if (dataRecords != null)
                {
                    foreach (List<string> row in dataRecords)
                    {
                        CsvRecord record = new CsvRecord();
                        record.Fields.AddRange(row);
                        Records.Add(record);
                    }
                }

                writer.WriteCsv(this, fileName);
            }
        }

        /// <summary>
        /// Export the headers and an array of data to a CSV file, without the separator header
        /// and keeping carriage returns and line feeds in field values
        /// </summary>
        /// <param name="fileName">The file to export to, including the path structure</param>
        /// <param name="headerList">List of header fields</param>
        /// <param name="headerListAlias">Alias of the list of headers</param>
        /// <param name="headerValidationList">List of header validation fields</param>
        /// <param name="dataRecords">Array of data as an object</param>
        public void ExportToCSV(string fileName, string[] headerList, string[] headerListAlias, string[] headerValidationList, object[,] dataRecords)
        {
            using (CsvWriter writer = new CsvWriter())
            {
                // This overload always keeps line breaks inside values and never writes the
                // separator line.
                writer.ReplaceCarriageReturnsAndLineFeedsFromFieldValues = false;
                writer.WriteSeparator = false;

                if (headerList != null)
                {
                    Headers.AddRange(headerList);
                }

                if (headerListAlias != null)
                {
                    HeaderAlias.AddRange(headerListAlias);
                }

                if (headerValidationList != null)
                {
                    HeaderValidation.AddRange(headerValidationList);
                }

                if (dataRecords != null)
                {
                    for (int i = 0; i < dataRecords.GetLength(0); i++)
                    {
                        CsvRecord record = new CsvRecord();
                        for (int j = 0; j < dataRecords.GetLength(1); j++)
                        {
                            // Null cells are written as empty strings, and every record has the
                            // array's full column count.
                            record.Fields.Add(dataRecords[i, j] != null ? dataRecords[i, j].ToString() : "");
                        }
                        Records.Add(record);
                    }
                }

                writer.WriteCsv(this, fileName);
            }
        }

        #endregion

        public List<string> GetHeadersByName(string fieldName)
        {
            // Compares fieldName, used as given, against each header after trimming, ignoring
            // case. Returns every match, or an empty list if none.
            return Headers.FindAll(h => h.Trim().Equals(fieldName, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
    }
}
