/*
 * Eleven fixed entries pair string keys with nullable integer codes. TONE1 through TONE10 carry
 * codes 1 to 10, matching the digit in their key, and OFF carries 0. Each key equals its field
 * name, so either the string or the code can identify an entry.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_CALLALERTTONE_Lov
    {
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
        /// <summary>
        /// Declared last but holds the lowest code, 0, so field order does not follow code order.
        /// </summary>
        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
    }
}
