/*
 * Eleven fixed entries pair string keys equal to their field names with nullable integer codes.
 * TURNOFF is 0, and TONE1 to TONE10 carry 1 to 10 in declaration order. Keys and codes match
 * RC_SELECTIVECALLTONE_Lov entry for entry, and every code from 0 to 10 is used once.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_TXTMSGTONE_Lov
    {
        /// <summary>
        /// Code 0 is keyed TURNOFF here, while RC_CALLALERTTONE_Lov keys 0 as OFF. The key strings
        /// differ even though the codes agree.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TURNOFF = new KeyValuePair<string, int?>("TURNOFF", 0);
        public static readonly KeyValuePair<string, int?> TONE1 = new KeyValuePair<string, int?>("TONE1", 1);
        public static readonly KeyValuePair<string, int?> TONE2 = new KeyValuePair<string, int?>("TONE2", 2);
        public static readonly KeyValuePair<string, int?> TONE3 = new KeyValuePair<string, int?>("TONE3", 3);
        public static readonly KeyValuePair<string, int?> TONE4 = new KeyValuePair<string, int?>("TONE4", 4);
        public static readonly KeyValuePair<string, int?> TONE5 = new KeyValuePair<string, int?>("TONE5", 5);
        public static readonly KeyValuePair<string, int?> TONE6 = new KeyValuePair<string, int?>("TONE6", 6);
        public static readonly KeyValuePair<string, int?> TONE7 = new KeyValuePair<string, int?>("TONE7", 7);
        public static readonly KeyValuePair<string, int?> TONE8 = new KeyValuePair<string, int?>("TONE8", 8);
        public static readonly KeyValuePair<string, int?> TONE9 = new KeyValuePair<string, int?>("TONE9", 9);
        public static readonly KeyValuePair<string, int?> TONE10 = new KeyValuePair<string, int?>("TONE10", 10);
    }
}
