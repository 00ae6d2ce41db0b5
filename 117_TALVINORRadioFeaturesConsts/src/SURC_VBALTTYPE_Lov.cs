/*
 * Lists the alert tone behaviors as name and code pairs with codes 0 to 3.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Vibrate/Alert Behavior Alert tone
    /// </summary>
    [Serializable()]
    public static class SURC_VBALTTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> SILENT = new KeyValuePair<string, int?>("SILENT", 0);
        public static readonly KeyValuePair<string, int?> RING = new KeyValuePair<string, int?>("RING", 1);
        public static readonly KeyValuePair<string, int?> VIBRATE = new KeyValuePair<string, int?>("VIBRATE", 2);
        /// <summary>
        /// The code 3 equals RING at 1 plus VIBRATE at 2, which is also the bitwise OR of the two.
        /// </summary>
        public static readonly KeyValuePair<string, int?> RING_VIBRATE = new KeyValuePair<string, int?>("RING_VIBRATE", 3);
    }
}
