/*
 * Defines three named display codes as string/nullable-int pairs, NONE 0, TWOLINEDISPLAY 1 and
 * FULLGRAPHIC 2, and each key repeats its field name.
 */
using System;
using System.Collections.Generic;

using System.Resources;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class FD_DISPTYPE_Lov
    {
        public static readonly KeyValuePair<string, Int32?> NONE = new KeyValuePair<string, Int32?>("NONE", 0);
        public static readonly KeyValuePair<string, Int32?> TWOLINEDISPLAY = new KeyValuePair<string, Int32?>("TWOLINEDISPLAY", 1);
        public static readonly KeyValuePair<string, Int32?> FULLGRAPHIC = new KeyValuePair<string, Int32?>("FULLGRAPHIC", 2);
    }
}
