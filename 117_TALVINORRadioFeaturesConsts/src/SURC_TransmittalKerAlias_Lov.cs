/*
 * Lists the talker alias transmit choices as name and code pairs: 0 for none, then 1 and 2 for the
 * UTF-8 and UTF-16BE variants named in the keys.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Transmit Talker Alias
    /// </summary>
    [Serializable()]
    public static class SURC_TRANSMITTALKERALIAS_Lov
    {
        public static readonly KeyValuePair<string, int?> TALKER_ALIAS_NO = new KeyValuePair<string, int?>("TALKER_ALIAS_NO", 0);
        public static readonly KeyValuePair<string, int?> WITH_UTF_8 = new KeyValuePair<string, int?>("WITH_UTF_8", 1);
        public static readonly KeyValuePair<string, int?> WITH_UTF_16BE = new KeyValuePair<string, int?>("WITH_UTF_16BE", 2);
    }
}
