/*
 * Holds sixteen pairs whose values run from 60 to 510 in steps of 30. Each key is "STR_" followed
 * by that same number, so STR_60 maps to 60 and STR_510 maps to 510.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_INTRPTMSGDLY_RPTR_Lov
    {
        /// <summary>
        /// This is the first entry, and each following entry adds 30. The nth entry therefore holds
        /// 30 × (n + 1): 60 for n = 1 and 510 for n = 16.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_60 = new KeyValuePair<string, int?>("STR_60", 60);
        public static readonly KeyValuePair<string, int?> STR_90 = new KeyValuePair<string, int?>("STR_90", 90);
        public static readonly KeyValuePair<string, int?> STR_120 = new KeyValuePair<string, int?>("STR_120", 120);
        public static readonly KeyValuePair<string, int?> STR_150 = new KeyValuePair<string, int?>("STR_150", 150);
        public static readonly KeyValuePair<string, int?> STR_180 = new KeyValuePair<string, int?>("STR_180", 180);
        public static readonly KeyValuePair<string, int?> STR_210 = new KeyValuePair<string, int?>("STR_210", 210);
        public static readonly KeyValuePair<string, int?> STR_240 = new KeyValuePair<string, int?>("STR_240", 240);
        public static readonly KeyValuePair<string, int?> STR_270 = new KeyValuePair<string, int?>("STR_270", 270);
        public static readonly KeyValuePair<string, int?> STR_300 = new KeyValuePair<string, int?>("STR_300", 300);
        public static readonly KeyValuePair<string, int?> STR_330 = new KeyValuePair<string, int?>("STR_330", 330);
        public static readonly KeyValuePair<string, int?> STR_360 = new KeyValuePair<string, int?>("STR_360", 360);
        public static readonly KeyValuePair<string, int?> STR_390 = new KeyValuePair<string, int?>("STR_390", 390);
        public static readonly KeyValuePair<string, int?> STR_420 = new KeyValuePair<string, int?>("STR_420", 420);
        public static readonly KeyValuePair<string, int?> STR_450 = new KeyValuePair<string, int?>("STR_450", 450);
        public static readonly KeyValuePair<string, int?> STR_480 = new KeyValuePair<string, int?>("STR_480", 480);
        /// <summary>
        /// 510 is the top of the list. No entry holds a value above 510 or below 60, and no entry
        /// holds a value that falls between two multiples of 30, so a value such as 75 has no
        /// matching key.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_510 = new KeyValuePair<string, int?>("STR_510", 510);
    }
}
