/*
 * Lists four alarm types keyed by field name, with nullable integer values 0 through 3 in
 * declaration order.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class DESS_EMGCYALRMTYPE_Lov
    {
        /// <summary>
        /// The key keeps the STR_ prefix exactly as in the field name, so lookups by key must
        /// include it.
        /// </summary>
        public readonly static KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);

        public readonly static KeyValuePair<string, int?> REGULAR = new KeyValuePair<string, int?>("REGULAR", 1);
        
        public readonly static KeyValuePair<string, int?> SILENT = new KeyValuePair<string, int?>("SILENT", 2);

        public readonly static KeyValuePair<string, int?> SILENTWTHVCE = new KeyValuePair<string, int?>("SILENTWTHVCE", 3);
    }
}
