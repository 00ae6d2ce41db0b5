/*
 * Lists the log-in acknowledgment session choices as name and code pairs with the spaced codes 0,
 * 127 and 255, which all fit in one unsigned byte.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Log In Acknowledgment Session
    /// </summary>
    [Serializable()]
    public static class SURC_LOG_INACKSESSION_Lov
    {
        public static readonly KeyValuePair<string, int?> VALID_UNTIL_POWER_CYCLE = new KeyValuePair<string, int?>("VALID_UNTIL_POWER_CYCLE", 0);
        public static readonly KeyValuePair<string, int?> VALID_UNTIL_LOG_OUT = new KeyValuePair<string, int?>("VALID_UNTIL_LOG_OUT", 127);
        public static readonly KeyValuePair<string, int?> NO_ACK = new KeyValuePair<string, int?>("NO_ACK", 255);
    }
}
