/*
 * Five read-only name/value pairs, with NONE at 0 and STR_45 through STR_90 taking 1 to 4 in
 * order.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_S2SCHGPSPRWDRSV_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		/// <summary>
		/// The numbers in the keys are not the values; for example, STR_90 holds 4, not 90.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_45 = new KeyValuePair<string, int?>("STR_45", 1);
		public static readonly KeyValuePair<string, int?> STR_60 = new KeyValuePair<string, int?>("STR_60", 2);
		public static readonly KeyValuePair<string, int?> STR_75 = new KeyValuePair<string, int?>("STR_75", 3);
		public static readonly KeyValuePair<string, int?> STR_90 = new KeyValuePair<string, int?>("STR_90", 4);
    }
}
