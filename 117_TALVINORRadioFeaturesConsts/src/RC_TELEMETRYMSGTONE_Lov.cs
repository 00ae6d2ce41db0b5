/*
 * Twelve fixed entries pair string keys equal to their field names with nullable integer codes.
 * TONE1 through TONE10 carry 1 to 10, matching the digit in their key. Both STR_DISABLED and
 * TURNOFF carry 0, so twelve entries share only eleven distinct codes.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_TELEMETRYMSGTONE_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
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
        /// Shares code 0 with STR_DISABLED, so a lookup from code 0 back to an entry can match
        /// either key. Only the string key tells them apart.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TURNOFF = new KeyValuePair<string, int?>("TURNOFF", 0);
    }
}
