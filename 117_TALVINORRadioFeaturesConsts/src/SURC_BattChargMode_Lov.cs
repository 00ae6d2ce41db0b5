/*
 * Lists the battery charge modes as name and code pairs with codes 0 to 4; the two error entries
 * follow the plain ones in the same order, BATTERY then NORMAL.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Battery Charge Mode
    /// </summary>
    [Serializable()]
    public static class SURC_BATTCHARGMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> BATTERY = new KeyValuePair<string, int?>("BATTERY", 1);
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 2);
        /// <summary>
        /// The error codes sit at 3 and 4, after the plain modes at 1 and 2.
        /// </summary>
        public static readonly KeyValuePair<string, int?> ERROR_BATTERY = new KeyValuePair<string, int?>("ERROR_BATTERY", 3);
        public static readonly KeyValuePair<string, int?> ERROR_NORMAL = new KeyValuePair<string, int?>("ERROR_NORMAL", 4);
    }
}
