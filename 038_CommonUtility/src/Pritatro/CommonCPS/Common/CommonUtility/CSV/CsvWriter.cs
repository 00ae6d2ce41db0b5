using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Pritatro.CommonCPS.Common.CommonUtility.CSV
{
    /// <summary>
    /// Writes a CsvFile: the "sep=," line when asked, the header row, the alias and validation
    /// rows when they hold anything, then the records. A field that holds a separator, a quote
    /// character, a line break or white space at either end is quoted, its quote characters doubled.
    /// </summary>
    public sealed class CsvWriter : IDisposable
    {
        public bool WriteSeparator { get; set; } = true;

        /// <summary>
        /// Writes line breaks inside a field value as a space.
        /// </summary>
        public bool ReplaceCarriageReturnsAndLineFeedsFromFieldValues { get; set; } = true;

        public void WriteCsv(CsvFile csvFile, string fileName)
        {
            using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                if (WriteSeparator)
                {
                    writer.WriteLine(CsvFile.CSVSeparatorDescription);
                }

                WriteRow(writer, csvFile.Headers.ToArray());
                if (csvFile.HeaderAlias.Any())
                {
                    WriteRow(writer, csvFile.HeaderAlias.ToArray());
                }
                if (csvFile.HeaderValidation.Any())
                {
                    WriteRow(writer, csvFile.HeaderValidation.ToArray());
                }
                foreach (CsvRecord record in csvFile.Records)
                {
                    WriteRow(writer, record.Fields.ToArray());
                }
            }
        }

        private void WriteRow(TextWriter writer, string[] fields)
        {
            writer.WriteLine(string.Join(CsvFile.CSVSeparator, fields.Select(ToCsvValue)));
        }

        private string ToCsvValue(string value)
        {
            value = value ?? string.Empty;
            if (ReplaceCarriageReturnsAndLineFeedsFromFieldValues)
            {
                value = value.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
            }

            string quote = CsvFile.QuoteChar.ToString();
            if (value.Contains(CsvFile.CSVSeparator) || value.Contains(quote) || value.Contains("\r") || value.Contains("\n")
                || value.Trim().Length != value.Length)
            {
                return quote + value.Replace(quote, quote + quote) + quote;
            }
            return value;
        }

        public void Dispose()
        {
        }
    }
}
