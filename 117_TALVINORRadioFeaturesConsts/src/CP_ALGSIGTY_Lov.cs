/*
 * Five read-only name/value pairs whose keys equal the field names, with the sparse values 0, 4,
 * 6, 8 and 9.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_ALGSIGTY_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		/// <summary>
		/// The values are not contiguous, so a value cannot be used as a position in this list.
		/// </summary>
		public static readonly KeyValuePair<string, int?> MDC = new KeyValuePair<string, int?>("MDC", 4);
		public static readonly KeyValuePair<string, int?> MODAT = new KeyValuePair<string, int?>("MODAT", 6);
		public static readonly KeyValuePair<string, int?> QCII = new KeyValuePair<string, int?>("QCII", 8);
		public static readonly KeyValuePair<string, int?> DTMF = new KeyValuePair<string, int?>("DTMF", 9);
    }
}
