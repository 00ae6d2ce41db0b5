using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Pritatro.CommonCPS.Common.CommonUtility.CSV
{
    /// <summary>
    /// Reads CSV records one at a time from a file, a stream or a string. Fields are separated by
    /// CsvFile.CSVSeparator; a field wrapped in CsvFile.QuoteChar may hold separators, line breaks
    /// and doubled quote characters. A first line "sep=," (CsvFile.CSVSeparatorDescription) is skipped.
    /// </summary>
    public sealed class CsvReader : IDisposable
    {
        private readonly TextReader reader;
        private bool firstLine = true;

        public CsvReader(string filePath, Encoding encoding)
        {
            reader = encoding == null ? new StreamReader(filePath, true) : new StreamReader(filePath, encoding, true);
        }

        public CsvReader(Stream stream, Encoding encoding)
        {
            reader = encoding == null ? new StreamReader(stream, true) : new StreamReader(stream, encoding, true);
        }

        public CsvReader(Encoding encoding, string csvContent)
        {
            reader = new StringReader(csvContent ?? string.Empty);
        }

        public bool HasHeaderRow { get; set; }

        public bool HasHeaderAlias { get; set; }

        public bool HasHeaderRangeRow { get; set; }

        /// <summary>
        /// Trims white space around fields that are not quoted.
        /// </summary>
        public bool TrimColumns { get; set; }

        /// <summary>
        /// The fields of the record last read; empty for a blank line.
        /// </summary>
        public List<string> Fields { get; private set; }

        /// <summary>
        /// Reads the next record into Fields; false at the end of the data.
        /// </summary>
        public bool ReadNextRecord()
        {
            string line = reader.ReadLine();
            if (firstLine)
            {
                firstLine = false;
                if (line != null && line.TrimStart('\uFEFF').Trim() == CsvFile.CSVSeparatorDescription)
                {
                    line = reader.ReadLine();
                }
            }

            if (line == null)
            {
                Fields = null;
                return false;
            }

            Fields = new List<string>();
            if (line.Length == 0)
            {
                return true;
            }

            var field = new StringBuilder();
            bool quoted = false;
            bool wasQuoted = false;
            int i = 0;
            while (true)
            {
                if (i >= line.Length)
                {
                    if (quoted)
                    {
                        // A quoted field goes on over the line break.
                        string next = reader.ReadLine();
                        if (next != null)
                        {
                            field.Append(Environment.NewLine);
                            line = next;
                            i = 0;
                            continue;
                        }
                    }
                    AddField(field, wasQuoted);
                    break;
                }

                char c = line[i];
                if (quoted)
                {
                    if (c == CsvFile.QuoteChar)
                    {
                        if (i + 1 < line.Length && line[i + 1] == CsvFile.QuoteChar)
                        {
                            field.Append(c);
                            i++;
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == CsvFile.QuoteChar && field.ToString().Trim().Length == 0)
                {
                    field.Clear();
                    quoted = true;
                    wasQuoted = true;
                }
                else if (c == CsvFile.CSVSeparator[0])
                {
                    AddField(field, wasQuoted);
                    field.Clear();
                    wasQuoted = false;
                }
                else if (!wasQuoted)
                {
                    field.Append(c);
                }
                i++;
            }

            return true;
        }

        private void AddField(StringBuilder field, bool wasQuoted)
        {
            string value = field.ToString();
            Fields.Add(TrimColumns && !wasQuoted ? value.Trim() : value);
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
