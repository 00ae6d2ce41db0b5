/*
 * Two read-only name/value pairs: SECURENET holds 0 and ASTRO holds 1, keyed by strings equal to
 * the field names.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_PERSSEL_Lov
    {
        public static readonly KeyValuePair<string, int?> SECURENET = new KeyValuePair<string, int?>("SECURENET", 0);
		public static readonly KeyValuePair<string, int?> ASTRO = new KeyValuePair<string, int?>("ASTRO", 1);
    }
}
