/*
 * Repeats the four keys and values 0 to 3 of CP_MLTSTSLTEN_Lov and adds two more entries, so the
 * values run consecutively from 0 to 5.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_PHONEGWEN_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> MULTISITESLOT1 = new KeyValuePair<string, int?>("MULTISITESLOT1", 1);
        public static readonly KeyValuePair<string, int?> MULTISITESLOT2 = new KeyValuePair<string, int?>("MULTISITESLOT2", 2);
        public static readonly KeyValuePair<string, int?> SLOT1AND2 = new KeyValuePair<string, int?>("SLOT1AND2", 3);
        /// <summary>
        /// The two WITHPRECONF entries continue the count after 3 with 4 and 5 instead of combining
        /// earlier values, so 4 and 5 are separate codes of their own.
        /// </summary>
        public static readonly KeyValuePair<string, int?> SLOT1AND2WITHPRECONF1 = new KeyValuePair<string, int?>("SLOT1AND2WITHPRECONF1", 4);
        public static readonly KeyValuePair<string, int?> SLOT1AND2WITHPRECONF2 = new KeyValuePair<string, int?>("SLOT1AND2WITHPRECONF2", 5);
    }
}
