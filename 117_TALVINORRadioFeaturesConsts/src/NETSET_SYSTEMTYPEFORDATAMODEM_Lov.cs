/*
 * Defines three named codes as string/nullable-int pairs, NONE 0, DIGITAL 1 and CAPACITY_PLUS 2,
 * with each key repeating its field name and no null values.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_SYSTEMTYPEFORDATAMODEM_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> DIGITAL = new KeyValuePair<string, Int32?>("DIGITAL", 1);
        public static readonly KeyValuePair<string, Int32?> CAPACITY_PLUS = new KeyValuePair<string, Int32?>("CAPACITY_PLUS", 2);
    }
}
