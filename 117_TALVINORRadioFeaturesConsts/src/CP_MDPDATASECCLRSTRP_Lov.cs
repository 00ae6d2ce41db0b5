/*
 * Two read-only name/value pairs, CLEAR as 0 and SECURE as 1, whose keys repeat the field names
 * exactly.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_MDPDATASECCLRSTRP_Lov
    {
        public static readonly KeyValuePair<string, int?> CLEAR = new KeyValuePair<string, int?>("CLEAR", 0);
		public static readonly KeyValuePair<string, int?> SECURE = new KeyValuePair<string, int?>("SECURE", 1);
    }
}
