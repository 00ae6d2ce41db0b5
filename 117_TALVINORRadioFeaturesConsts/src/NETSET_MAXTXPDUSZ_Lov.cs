/*
 * Defines four codes as string/nullable-int pairs whose values are positions 0 to 3, not the
 * numbers in their keys: STR300 is 0 and STR1500 is 3.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_MAXTXPDUSZ_Lov
    {
        /// <summary>
        /// Value 0 here stands for the STR300 key, so reading the number 300 needs the key text,
        /// not the value.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> STR300 = new KeyValuePair<string, Int32?>("STR300", 0);
        public static readonly KeyValuePair<string, Int32?> STR500 = new KeyValuePair<string, Int32?>("STR500", 1);
        public static readonly KeyValuePair<string, Int32?> STR750 = new KeyValuePair<string, Int32?>("STR750", 2);
        public static readonly KeyValuePair<string, Int32?> STR1500 = new KeyValuePair<string, Int32?>("STR1500", 3);
    }
}
