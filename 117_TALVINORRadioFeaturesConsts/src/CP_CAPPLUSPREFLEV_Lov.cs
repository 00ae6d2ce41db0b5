/*
 * Holds eleven read-only name/value pairs. Each key repeats its field name, and each value is the
 * number that ends that name, so ID1 pairs "ID1" with 1 and ID10 pairs "ID10" with 10.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_CAPPLUSPREFLEV_Lov
    {
        public static readonly KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 1);
        public static readonly KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 2);
        public static readonly KeyValuePair<string, int?> ID3 = new KeyValuePair<string, int?>("ID3", 3);
        public static readonly KeyValuePair<string, int?> ID4 = new KeyValuePair<string, int?>("ID4", 4);
        public static readonly KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 5);
        public static readonly KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 6);
        public static readonly KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 7);
        public static readonly KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 8);
        public static readonly KeyValuePair<string, int?> ID9 = new KeyValuePair<string, int?>("ID9", 9);
        public static readonly KeyValuePair<string, int?> ID10 = new KeyValuePair<string, int?>("ID10", 10);
        /// <summary>
        /// ID0 is declared after ID10 rather than first, so in declaration order the values run 1
        /// through 10 and then drop to 0.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID0 = new KeyValuePair<string, int?>("ID0", 0);
    }
}
