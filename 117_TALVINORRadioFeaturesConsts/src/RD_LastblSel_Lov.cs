/*
 * Lists the channel busy levels as name and code pairs ordered OFF, LOW, MEDIUM, HIGH with codes 0
 * to 3, so the code order follows the order of the names.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Channel Busy Level Unencrypted Traffic
    /// </summary>
    [Serializable()]
    public static class RD_LASTBLSEL_Lov
    {
        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
        public static readonly KeyValuePair<string, int?> LOW = new KeyValuePair<string, int?>("LOW", 1);
        public static readonly KeyValuePair<string, int?> MEDIUM = new KeyValuePair<string, int?>("MEDIUM", 2);
        public static readonly KeyValuePair<string, int?> HIGH = new KeyValuePair<string, int?>("HIGH", 3);
    }
}
