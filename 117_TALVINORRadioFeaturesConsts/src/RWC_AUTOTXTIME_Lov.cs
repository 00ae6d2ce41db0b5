/*
 * Defines five codes as string/nullable-int pairs with values 0 to 4 as list positions, so SEC_0_5
 * is 0 and SEC_2 is 2.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RWC_AUTOTXTIME_Lov
    {
        /// <summary>
        /// Key texts start with STR_ while field names start with SEC_, so a lookup by key must use
        /// STR_0_5, not SEC_0_5.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> SEC_0_5 = new KeyValuePair<string, Int32?>("STR_0_5", 0);
        public static readonly KeyValuePair<string, Int32?> SEC_1 = new KeyValuePair<string, Int32?>("STR_1", 1);
        public static readonly KeyValuePair<string, Int32?> SEC_2 = new KeyValuePair<string, Int32?>("STR_2", 2);
        public static readonly KeyValuePair<string, Int32?> SEC_3 = new KeyValuePair<string, Int32?>("STR_3", 3);
        public static readonly KeyValuePair<string, Int32?> SEC_4 = new KeyValuePair<string, Int32?>("STR_4", 4);
    }
}
