/*
 * Pairs NORMAL, TIGHT and SPECIFIC with the consecutive values 0, 1 and 2, and each key matches
 * its field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_SQUELCHPLUS_Lov
    {
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 0);
        public static readonly KeyValuePair<string, int?> TIGHT = new KeyValuePair<string, int?>("TIGHT", 1);
        public static readonly KeyValuePair<string, int?> SPECIFIC = new KeyValuePair<string, int?>("SPECIFIC", 2);
    }
}
