/*
 * Five read-only name/value pairs valued 0 through 4 in declaration order, with STR_DISABLED
 * taking 0.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_PTTKEYUPMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
		public static readonly KeyValuePair<string, int?> EVERYPTT = new KeyValuePair<string, int?>("EVERYPTT", 1);
		public static readonly KeyValuePair<string, int?> ONCEONLY = new KeyValuePair<string, int?>("ONCEONLY", 2);
		public static readonly KeyValuePair<string, int?> PERIODIC = new KeyValuePair<string, int?>("PERIODIC", 3);
		/// <summary>
		/// The values are consecutive, so the highest, SMARTPTT at 4, also equals the pair count
		/// minus one.
		/// </summary>
		public static readonly KeyValuePair<string, int?> SMARTPTT = new KeyValuePair<string, int?>("SMARTPTT", 4);
    }
}
