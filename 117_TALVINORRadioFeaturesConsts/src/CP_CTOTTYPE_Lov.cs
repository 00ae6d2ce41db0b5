/*
 * Two read-only name/value pairs, NONCUMULATIVE as 0 and CUMULATIVE as 1, each key spelled like
 * its field name.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_CTOTTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> NONCUMULATIVE = new KeyValuePair<string, int?>("NONCUMULATIVE", 0);
		public static readonly KeyValuePair<string, int?> CUMULATIVE = new KeyValuePair<string, int?>("CUMULATIVE", 1);
    }
}
