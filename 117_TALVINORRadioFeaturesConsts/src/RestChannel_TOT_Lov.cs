/*
 * Defines six codes as string/nullable-int pairs: five with even values 2 to 10 that equal the
 * numbers in their names, and DISABLED. The constructors name String, which is the same type as
 * string.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RestChannel_TOT_Lov
    {
        public static readonly KeyValuePair<string, Int32?> ID2 = new KeyValuePair<String, Int32?>("ID2", 2);
        public static readonly KeyValuePair<string, Int32?> ID4 = new KeyValuePair<String, Int32?>("ID4", 4);
        public static readonly KeyValuePair<string, Int32?> ID6 = new KeyValuePair<String, Int32?>("ID6", 6);
        public static readonly KeyValuePair<string, Int32?> ID8 = new KeyValuePair<String, Int32?>("ID8", 8);
        public static readonly KeyValuePair<string, Int32?> ID10 = new KeyValuePair<String, Int32?>("ID10", 10);
        /// <summary>
        /// DISABLED takes 255 rather than 0, so 0 matches no entry here, and as the largest value
        /// it sorts after ID10.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DISABLED = new KeyValuePair<String, Int32?>("DISABLED", 255);
    }
}
