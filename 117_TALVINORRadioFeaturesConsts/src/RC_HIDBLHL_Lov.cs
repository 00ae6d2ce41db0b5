/*
 * Two fixed entries pair string keys equal to their field names with nullable integer codes: 12
 * for GREENHIGH and 3 for REDHIGH.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_HIDBLHL_Lov
    {
        public static readonly KeyValuePair<string, int?> GREENHIGH = new KeyValuePair<string, int?>("GREENHIGH", 12);
        public static readonly KeyValuePair<string, int?> REDHIGH = new KeyValuePair<string, int?>("REDHIGH", 3);
    }
}
