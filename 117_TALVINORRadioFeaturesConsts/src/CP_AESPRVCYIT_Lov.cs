/*
 * Two read-only name/value pairs: NONE is 0 and RANDOM is 65535, so a test for zero matches NONE
 * alone.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_AESPRVCYIT_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> RANDOM = new KeyValuePair<string, int?>("RANDOM", 65535);
    }
}
