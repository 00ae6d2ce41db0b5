/*
 * Three read-only name/value pairs whose keys repeat the field names. The values are 0, 2 and 3,
 * with 1 unused, so they are not consecutive.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_625EDMPRFLD_Lov
    {
        public static readonly KeyValuePair<string, int?> INELIGIBLE = new KeyValuePair<string, int?>("INELIGIBLE", 0);
		public static readonly KeyValuePair<string, int?> ELIGIBLE = new KeyValuePair<string, int?>("ELIGIBLE", 2);
		public static readonly KeyValuePair<string, int?> PREFERRED = new KeyValuePair<string, int?>("PREFERRED", 3);
    }
}
