/*
 * Pairs five channel-width keys with the integer codes 50, 80 or 100, and each key string is its
 * own field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_CHNLBWDTH_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_12PT5KHZ = new KeyValuePair<string, int?>("STR_12PT5KHZ", 50);
        public static readonly KeyValuePair<string, int?> STR_20KHZ = new KeyValuePair<string, int?>("STR_20KHZ", 80);

        public static readonly KeyValuePair<string, int?> STR_25KHZ = new KeyValuePair<string, int?>("STR_25KHZ", 100);
        /// <summary>
        /// These two ranged entries reuse the codes 50 and 100 of the first and third entries, so a
        /// lookup by value alone cannot tell which key was meant.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_12PT5_15_KHZ = new KeyValuePair<string, int?>("STR_12PT5_15_KHZ", 50);
        public static readonly KeyValuePair<string, int?> STR_25_30_KHZ = new KeyValuePair<string, int?>("STR_25_30_KHZ", 100);


    }
}
