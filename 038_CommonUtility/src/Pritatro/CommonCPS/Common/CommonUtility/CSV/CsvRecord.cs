using System.Collections.Generic;

namespace Pritatro.CommonCPS.Common.CommonUtility.CSV
{
    #region Namespaces

    using System;
    using System.Collections.Generic;

    #endregion
    /// <summary>
    /// Each record consists of one or more fields, separated by commas.
    /// </summary>
    [Serializable]
    public sealed class CsvRecord
    {
        /// <summary>
        /// The fields of the record
        /// </summary>
        public readonly List<string> Fields = new List<string>();

        /// <summary>
        /// The number of Fields
        /// </summary>
        public int FieldCount
        {
            get { return Fields.Count; }
        }

        /// <summary>
        /// Every field in the feed record whether read or generated
        /// </summary>
        /// <param name="fieldIndex">The index of the field to access</param>
        /// <returns>The value if found, otherwise an empty string</returns>
        public string this[int fieldIndex]
        {
            // Reading past the end returns an empty string instead of throwing, e.g. index 5 on a
            // three-field record; a negative index still throws.
            get { return fieldIndex >= FieldCount ? string.Empty : Fields[fieldIndex]; }
            // Setting has no such guard: the index must already exist, because the list is not
            // grown.
            set { Fields[fieldIndex] = value; }
        }
    }
}
