/*
 * Four read-only name/value pairs valued 0 to 3 without gaps, with DISABLED taking 0.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_AUTORESETMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);
		/// <summary>
		/// The value type is int?, but every pair here sets it, so HasValue is true for all four.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CARRIEROVERRIDE = new KeyValuePair<string, int?>("CARRIEROVERRIDE", 1);
		public static readonly KeyValuePair<string, int?> CARRIERINDEPENDENT = new KeyValuePair<string, int?>("CARRIERINDEPENDENT", 2);
		public static readonly KeyValuePair<string, int?> MANUALOVERRIDE = new KeyValuePair<string, int?>("MANUALOVERRIDE", 3);
    }
}
