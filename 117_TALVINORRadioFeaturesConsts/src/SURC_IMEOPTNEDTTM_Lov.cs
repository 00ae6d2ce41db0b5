/*
 * Lists the delayed traffic time threshold choices as name and code pairs in which each code after
 * the first equals the number of seconds in its name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// IMPRES Encryption Optional Delayed Traffic Time Threshold (in sec)
    /// </summary>
    [Serializable()]
    public static class SURC_IMEOPTNEDTTM_Lov
    {
        /// <summary>
        /// INFINITE takes code 0, so any use of the code as seconds must handle it apart; for
        /// example, STR_30 gives 30 seconds directly, while 0 maps to INFINITE.
        /// </summary>
        public static readonly KeyValuePair<string, int?> INFINITE = new KeyValuePair<string, int?>("INFINITE", 0);
        public static readonly KeyValuePair<string, int?> STR_5 = new KeyValuePair<string, int?>("STR_5", 5);
        public static readonly KeyValuePair<string, int?> STR_10 = new KeyValuePair<string, int?>("STR_10", 10);
        public static readonly KeyValuePair<string, int?> STR_15 = new KeyValuePair<string, int?>("STR_15", 15);
        public static readonly KeyValuePair<string, int?> STR_20 = new KeyValuePair<string, int?>("STR_20", 20);
        public static readonly KeyValuePair<string, int?> STR_25 = new KeyValuePair<string, int?>("STR_25", 25);
        public static readonly KeyValuePair<string, int?> STR_30 = new KeyValuePair<string, int?>("STR_30", 30);
        public static readonly KeyValuePair<string, int?> STR_60 = new KeyValuePair<string, int?>("STR_60", 60);
        public static readonly KeyValuePair<string, int?> STR_120 = new KeyValuePair<string, int?>("STR_120", 120);
    }
}
