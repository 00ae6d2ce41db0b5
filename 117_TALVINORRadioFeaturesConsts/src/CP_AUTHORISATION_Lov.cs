/*
 * Three read-only name/value pairs valued 0, 1 and 2 in order. The key of STR_DISABLED is the
 * string "STR_DISABLED", so the prefix appears in the key as well.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_AUTHORISATION_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
		public static readonly KeyValuePair<string, int?> ENABLED = new KeyValuePair<string, int?>("ENABLED", 1);
		public static readonly KeyValuePair<string, int?> ENABLEDWITHREQUEST = new KeyValuePair<string, int?>("ENABLEDWITHREQUEST", 2);
    }
}
