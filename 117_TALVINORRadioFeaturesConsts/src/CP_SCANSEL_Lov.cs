/*
 * Two read-only name/value pairs, NONXL as 0 and NONXLXL as 1, with key strings equal to the field
 * names.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_SCANSEL_Lov
    {
        public static readonly KeyValuePair<string, int?> NONXL = new KeyValuePair<string, int?>("NONXL", 0);
		public static readonly KeyValuePair<string, int?> NONXLXL = new KeyValuePair<string, int?>("NONXLXL", 1);
    }
}
