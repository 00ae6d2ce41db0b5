/*
 * Lists eleven ring-style codes: NOSTYLE is 0 and each RINGERn carries n, so the codes run from 0
 * to 10 with no gaps.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public static class CAPPLUSUCL_RINGTYPE_Lov
    {
        /// <summary>
        /// The codes match PHNUCLELL_RINGTYPE_Lov one for one, but the key strings differ
        /// ("RINGER7" here, "RINGER_7" there). Converting between the two classes must therefore go
        /// by Value, not by Key. A zero Value selects NOSTYLE.
        /// </summary>
        public static readonly KeyValuePair<string, int?> NOSTYLE = new KeyValuePair<string, int?>("NOSTYLE",  0);
        public static readonly KeyValuePair<string, int?> RINGER1 = new KeyValuePair<string, int?>("RINGER1",  1);
        public static readonly KeyValuePair<string, int?> RINGER2 = new KeyValuePair<string, int?>("RINGER2",  2);
        public static readonly KeyValuePair<string, int?> RINGER3 = new KeyValuePair<string, int?>("RINGER3",  3);
        public static readonly KeyValuePair<string, int?> RINGER4 = new KeyValuePair<string, int?>("RINGER4",  4);
        public static readonly KeyValuePair<string, int?> RINGER5 = new KeyValuePair<string, int?>("RINGER5",  5);
        public static readonly KeyValuePair<string, int?> RINGER6 = new KeyValuePair<string, int?>("RINGER6",  6);
        public static readonly KeyValuePair<string, int?> RINGER7 = new KeyValuePair<string, int?>("RINGER7",  7);
        public static readonly KeyValuePair<string, int?> RINGER8 = new KeyValuePair<string, int?>("RINGER8",  8);
        public static readonly KeyValuePair<string, int?> RINGER9 = new KeyValuePair<string, int?>("RINGER9",  9);
        /// <summary>
        /// RINGER10 is the top of the range, so a code above 10 has no entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RINGER10 = new KeyValuePair<string, int?>("RINGER10",  10);
    }
}
