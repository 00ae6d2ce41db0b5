/*
 * Gives the repeater audio type choices as key and value pairs; the six entries form two groups,
 * and the codes restart at 0 in each group.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Repeater Audio Type
    /// </summary>
    [Serializable()]
    public static class BR_RPTRAUDIOTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> FLATUA = new KeyValuePair<string, int?>("FLATUA", 0);
        public static readonly KeyValuePair<string, int?> FILTERSA = new KeyValuePair<string, int?>("FILTERSA", 1);
        /// <summary>
        /// RXTXFLAT shares value 0 with FLATUA, and RXTXFILTER shares 1 with FILTERSA, so a code
        /// alone cannot tell which key was meant; match on the key string when both groups can
        /// appear.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RXTXFLAT = new KeyValuePair<string, int?>("RXTXFLAT", 0);
        public static readonly KeyValuePair<string, int?> RXTXFILTER = new KeyValuePair<string, int?>("RXTXFILTER", 1);
        public static readonly KeyValuePair<string, int?> RXFLATONLY = new KeyValuePair<string, int?>("RXFLATONLY", 2);
        public static readonly KeyValuePair<string, int?> TXFLATONLY = new KeyValuePair<string, int?>("TXFLATONLY", 3);
    }
}
