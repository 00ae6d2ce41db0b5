/*
 * Lists four preference levels keyed by field name, LEVEL1 through LEVEL4 with values 0 through 3,
 * one below each name's number.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class PREFERSITELISTDLL_PREFERENCE_LEVEL_Lov
    {
        /// <summary>
        /// Value 0 belongs to LEVEL1; this list has no NONE entry.
        /// </summary>
        public readonly static KeyValuePair<string, int?> LEVEL1 = new KeyValuePair<string, int?>("LEVEL1", 0);

        public readonly static KeyValuePair<string, int?> LEVEL2 = new KeyValuePair<string, int?>("LEVEL2", 1);

        public readonly static KeyValuePair<string, int?> LEVEL3 = new KeyValuePair<string, int?>("LEVEL3", 2);

        public readonly static KeyValuePair<string, int?> LEVEL4 = new KeyValuePair<string, int?>("LEVEL4", 3);
    }
}
