/*
 * Pairs OFF with 0 and ON with 1, and each key string is the same as its field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_USELD_Lov
    {
        public static readonly KeyValuePair<string, int?> OFF = new KeyValuePair<string, int?>("OFF", 0);
        public static readonly KeyValuePair<string, int?> ON = new KeyValuePair<string, int?>("ON", 1);
    }
}
