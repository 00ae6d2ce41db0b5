/*
 * Three read-only name/value pairs: DISABLED is 0, ARS_SYSTEM_CHANGE is 1 and ARS_SYS_SITE_CHANGE
 * is 3. Value 2 is left unused, so the values are not consecutive.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_ARSPLUS_Lov
    {
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		public static readonly KeyValuePair<string, int?> ARS_SYSTEM_CHANGE = new KeyValuePair<string, int?>("ARS_SYSTEM_CHANGE", 1);
		public static readonly KeyValuePair<string, int?> ARS_SYS_SITE_CHANGE = new KeyValuePair<string, int?>("ARS_SYS_SITE_CHANGE", 3);
    }
}
