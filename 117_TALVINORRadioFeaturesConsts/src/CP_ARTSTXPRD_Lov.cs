/*
 * Two read-only name/value pairs, ID25 as 0 and ID55 as 1. Each key is its field's own name.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_ARTSTXPRD_Lov
    {
        public static readonly KeyValuePair<string, int?> ID25 = new KeyValuePair<string, int?>("ID25", 0);
		public static readonly KeyValuePair<string, int?> ID55 = new KeyValuePair<string, int?>("ID55", 1);
    }
}
