/*
 * Defines seven codes as string/nullable-int pairs where each value equals the number in its name,
 * from ID2 at 2 up to ID10 at 10.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_WINDOWSIZEFORDATAMODEM_Lov
    {
        /// <summary>
        /// The values skip 3 and 4, jumping from 2 to 5, so the allowed set is 2 and 5 through 10;
        /// a value of 3, 4 or anything above 10 matches no entry.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> ID2 = new KeyValuePair<string, Int32?>("ID2", 2);
        public static readonly KeyValuePair<string, Int32?> ID5 = new KeyValuePair<string, Int32?>("ID5", 5);
        public static readonly KeyValuePair<string, Int32?> ID6 = new KeyValuePair<string, Int32?>("ID6", 6);
        public static readonly KeyValuePair<string, Int32?> ID7 = new KeyValuePair<string, Int32?>("ID7", 7);
        public static readonly KeyValuePair<string, Int32?> ID8 = new KeyValuePair<string, Int32?>("ID8", 8);
        public static readonly KeyValuePair<string, Int32?> ID9 = new KeyValuePair<string, Int32?>("ID9", 9);
        public static readonly KeyValuePair<string, Int32?> ID10 = new KeyValuePair<string, Int32?>("ID10", 10);
    }
}
