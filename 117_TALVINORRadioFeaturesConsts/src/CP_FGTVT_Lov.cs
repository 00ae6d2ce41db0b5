/*
 * Two read-only name/value pairs, DIGITAL as 0 and ANALOG as 1. DIGITAL, not ANALOG, takes zero.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_FGTVT_Lov
    {
        public static readonly KeyValuePair<string, int?> DIGITAL = new KeyValuePair<string, int?>("DIGITAL", 0);
		public static readonly KeyValuePair<string, int?> ANALOG = new KeyValuePair<string, int?>("ANALOG", 1);
    }
}
