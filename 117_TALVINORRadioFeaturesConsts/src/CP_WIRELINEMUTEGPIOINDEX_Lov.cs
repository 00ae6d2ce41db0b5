/*
 * Maps NONE to 0 and maps each GPIO key to the number in its name, covering 2, 3, 5, 6, 7, 8 and
 * 10.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_WIRELINEMUTEGPIOINDEX_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        /// <summary>
        /// The values 1, 4 and 9 have no entry, so the list is not a continuous range, and any
        /// value outside these eight has no matching key.
        /// </summary>
        public static readonly KeyValuePair<string, int?> GPIO2 = new KeyValuePair<string, int?>("GPIO2", 2);
        public static readonly KeyValuePair<string, int?> GPIO3 = new KeyValuePair<string, int?>("GPIO3", 3);
        public static readonly KeyValuePair<string, int?> GPIO5 = new KeyValuePair<string, int?>("GPIO5", 5);
        public static readonly KeyValuePair<string, int?> GPIO6 = new KeyValuePair<string, int?>("GPIO6", 6);
        public static readonly KeyValuePair<string, int?> GPIO7 = new KeyValuePair<string, int?>("GPIO7", 7);
        public static readonly KeyValuePair<string, int?> GPIO8 = new KeyValuePair<string, int?>("GPIO8", 8);
        public static readonly KeyValuePair<string, int?> GPIO10 = new KeyValuePair<string, int?>("GPIO10", 10);
    }
}
