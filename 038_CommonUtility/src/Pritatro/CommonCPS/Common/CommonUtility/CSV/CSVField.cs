using System.Linq;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.Common.CommonUtility.CSV
{
    /// <summary>
    /// A named value that can hold sub-fields; the sub-field flagged IsPrimaryField identifies its
    /// parent in key lookups.
    /// </summary>
    public class CsvField
    {
        /// <summary>
        /// The data this field is part of
        /// </summary>
        public CsvData Parent { get; set; }

        /// <summary>
        /// The field name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The alias of the field name.  Can be null or empty string
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// The value of the field
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Number of sub Fields
        /// </summary>
        public int FieldCount { get { return Fields.Count; } }

        /// <summary>
        /// Sub fields
        /// </summary>
        public List<CsvField> Fields = new List<CsvField>();

        /// <summary>
        /// Rename a value
        /// </summary>
        public string RenameValue { get; set; }

        public bool IsRename
        {
            // A null, empty or whitespace-only RenameValue does not count as a rename.
            get { return !string.IsNullOrWhiteSpace(RenameValue); }
        }

        /// <summary>
        /// If this field is the primary value
        /// </summary>
        public bool IsPrimaryField { get; set; }

        public bool IsSubField { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public CsvField GetPrimaryField()
        {
            return Fields.FirstOrDefault(field => field.IsPrimaryField);
        }

        public CsvField GetCsvRecordByPrimaryKey(string setName)
        {
            // Matches only primary sub-fields using an ordinal Value comparison. The first match
            // wins, and null means none.
            return Fields.FirstOrDefault(field => field.Value == setName && field.IsPrimaryField);
        }

        public bool IsDelete
        {
            get; set;
        }

    }
}
