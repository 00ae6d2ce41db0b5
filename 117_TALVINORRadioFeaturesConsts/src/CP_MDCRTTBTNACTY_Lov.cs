/*
 * Three read-only name/value pairs, NONE, MANUAL and AUTO, valued 0, 1 and 2, so NONE is the zero
 * value.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_MDCRTTBTNACTY_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> MANUAL = new KeyValuePair<string, int?>("MANUAL", 1);
		public static readonly KeyValuePair<string, int?> AUTO = new KeyValuePair<string, int?>("AUTO", 2);
    }
}
