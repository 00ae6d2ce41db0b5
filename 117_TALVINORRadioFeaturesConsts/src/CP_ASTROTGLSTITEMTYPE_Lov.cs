/*
 * Two read-only name/value pairs, NONE as 0 and ASTRO_TG_DLH_TYPE as 3875. The key text matches
 * each field name.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_ASTROTGLSTITEMTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> ASTRO_TG_DLH_TYPE = new KeyValuePair<string, int?>("ASTRO_TG_DLH_TYPE", 3875);
    }
}
