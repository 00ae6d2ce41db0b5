/*
 * Lists the remote control mode choices as key and code pairs, with codes 0 through 3 spread
 * across five entries.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// WL Remote Control (Only for analog repeaters)
    /// </summary>
    [Serializable()]
    public static class BR_WLREMCONMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> DC = new KeyValuePair<string, int?>("DC", 1);
        public static readonly KeyValuePair<string, int?> TRC_FREQUENCE = new KeyValuePair<string, int?>("TRC_FREQUENCE", 2);
        /// <summary>
        /// Shares code 2 with TRC_FREQUENCE, so converting a code back to a key gives two
        /// candidates and needs a tie rule or the key string.
        /// </summary>
        public static readonly KeyValuePair<string, int?> TRC_7FREQUENCE = new KeyValuePair<string, int?>("TRC_7FREQUENCE", 2);
        public static readonly KeyValuePair<string, int?> TRC_15FREQUENCE = new KeyValuePair<string, int?>("TRC_15FREQUENCE", 3);
    }
}
