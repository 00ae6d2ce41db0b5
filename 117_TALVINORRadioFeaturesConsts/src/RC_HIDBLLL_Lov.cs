/*
 * Two fixed entries pair string keys equal to their field names with nullable integer codes: 8 for
 * GREENLOW and 2 for REDLOW.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_HIDBLLL_Lov
    {
        public static readonly KeyValuePair<string, int?> GREENLOW = new KeyValuePair<string, int?>("GREENLOW", 8);
        public static readonly KeyValuePair<string, int?> REDLOW = new KeyValuePair<string, int?>("REDLOW", 2);
    }
}
