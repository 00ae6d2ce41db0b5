/*
 * Has the same keys and values as CP_S1SCHGPSWDSZ_Lov (1, 2 and 5 through 10), plus one extra
 * pair, ID0 mapped to 0.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_S2SCHGPSWDSZ_Lov
    {
        /// <summary>
        /// ID0 is the only entry that the two other SCHGPSWDSZ lists lack, and it is declared
        /// first, so here the values start at 0.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID0 = new KeyValuePair<string, int?>("ID0", 0);
        public static readonly KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 1);
        public static readonly KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 2);
        /// <summary>
        /// 3 and 4 are skipped here as well, so the values jump from 2 to 5.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 5);
        public static readonly KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 6);
        public static readonly KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 7);
        public static readonly KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 8);
        public static readonly KeyValuePair<string, int?> ID9 = new KeyValuePair<string, int?>("ID9", 9);
        public static readonly KeyValuePair<string, int?> ID10 = new KeyValuePair<string, int?>("ID10", 10);
    }
}
