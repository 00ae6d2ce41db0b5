/*
 * Pairs WIDE with 0 and NARROW with 1, and each key string is identical to its field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_IFFILTER_Lov
    {
        public static readonly KeyValuePair<string, int?> WIDE = new KeyValuePair<string, int?>("WIDE", 0);
        public static readonly KeyValuePair<string, int?> NARROW = new KeyValuePair<string, int?>("NARROW", 1);
    }
}
