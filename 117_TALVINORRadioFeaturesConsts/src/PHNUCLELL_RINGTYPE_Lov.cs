/*
 * Lists eleven ring-style codes: RINGER_NO_STYLE is 0 and each RINGER_n carries n, so the codes
 * run from 0 to 10 with no gaps.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public static class PHNUCLELL_RINGTYPE_Lov
    {
        /// <summary>
        /// The codes are the same as in CAPPLUSUCL_RINGTYPE_Lov, where this entry is called
        /// NOSTYLE. Only the key strings differ, in the underscore and in the name of the zero
        /// entry, so a Key from one class will not match a Key from the other even when the Values
        /// are equal.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGER_NO_STYLE = new KeyValuePair<string, int?>("RINGER_NO_STYLE",  0);
        public static readonly KeyValuePair<string, int?> RINGER_1 = new KeyValuePair<string, int?>("RINGER_1",  1);
        public static readonly KeyValuePair<string, int?> RINGER_2 = new KeyValuePair<string, int?>("RINGER_2",  2);
        public static readonly KeyValuePair<string, int?> RINGER_3 = new KeyValuePair<string, int?>("RINGER_3",  3);
        public static readonly KeyValuePair<string, int?> RINGER_4 = new KeyValuePair<string, int?>("RINGER_4",  4);
        public static readonly KeyValuePair<string, int?> RINGER_5 = new KeyValuePair<string, int?>("RINGER_5",  5);
        public static readonly KeyValuePair<string, int?> RINGER_6 = new KeyValuePair<string, int?>("RINGER_6",  6);
        public static readonly KeyValuePair<string, int?> RINGER_7 = new KeyValuePair<string, int?>("RINGER_7",  7);
        public static readonly KeyValuePair<string, int?> RINGER_8 = new KeyValuePair<string, int?>("RINGER_8",  8);
        public static readonly KeyValuePair<string, int?> RINGER_9 = new KeyValuePair<string, int?>("RINGER_9",  9);
        /// <summary>
        /// A code outside 0 to 10 matches no entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGER_10 = new KeyValuePair<string, int?>("RINGER_10",  10);
    }
}
