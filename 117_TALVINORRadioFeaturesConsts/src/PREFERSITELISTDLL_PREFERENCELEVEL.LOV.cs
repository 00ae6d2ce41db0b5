/*
 * Lists preference levels keyed by field name; LEVEL1 through LEVEL4 take values 0 through 3, one
 * below the number in each name.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]

    static public class PREFERSITELISTDLL_PREFERENCELEVEL_Lov
    {
        /// <summary>
        /// Unlike the levels, NONE takes 65535 rather than 0, so 0 here means LEVEL1.
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 65535);

        public readonly static KeyValuePair<string, int?> LEVEL1 = new KeyValuePair<string, int?>("LEVEL1", 0);
        
        public readonly static KeyValuePair<string, int?> LEVEL2 = new KeyValuePair<string, int?>("LEVEL2", 1);
        
        public readonly static KeyValuePair<string, int?> LEVEL3 = new KeyValuePair<string, int?>("LEVEL3", 2);

        public readonly static KeyValuePair<string, int?> LEVEL4 = new KeyValuePair<string, int?>("LEVEL4", 3);
    }
}
