/*
 * Four read-only name/value pairs for one choice, valued 0 through 3 in declaration order with no
 * gaps.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_ASTRORXUNMRL_Lov
    {
        /// <summary>
        /// KeyValuePair is a struct, so reading a field yields a copy, and the stored pair cannot
        /// be changed through it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 0);
		public static readonly KeyValuePair<string, int?> SELECTIVESQUELCH = new KeyValuePair<string, int?>("SELECTIVESQUELCH", 1);
		public static readonly KeyValuePair<string, int?> DATAANDSQUELCH = new KeyValuePair<string, int?>("DATAANDSQUELCH", 2);
		public static readonly KeyValuePair<string, int?> DIGITALCSQ = new KeyValuePair<string, int?>("DIGITALCSQ", 3);
    }
}
