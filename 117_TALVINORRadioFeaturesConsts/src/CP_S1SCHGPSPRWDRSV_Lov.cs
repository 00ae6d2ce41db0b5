/*
 * Five read-only name/value pairs: NONE is 0, and the STR_ pairs run 1 to 4 in declaration order.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_S1SCHGPSPRWDRSV_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		/// <summary>
		/// The value is the pair's position, not the number in its key: STR_45 holds 1, not 45.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_45 = new KeyValuePair<string, int?>("STR_45", 1);
		public static readonly KeyValuePair<string, int?> STR_60 = new KeyValuePair<string, int?>("STR_60", 2);
		public static readonly KeyValuePair<string, int?> STR_75 = new KeyValuePair<string, int?>("STR_75", 3);
		public static readonly KeyValuePair<string, int?> STR_90 = new KeyValuePair<string, int?>("STR_90", 4);
    }
}
