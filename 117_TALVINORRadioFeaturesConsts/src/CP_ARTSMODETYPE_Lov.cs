/*
 * Four read-only name/value pairs, valued 0 to 3 in declaration order.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_ARTSMODETYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
		public static readonly KeyValuePair<string, int?> TX = new KeyValuePair<string, int?>("TX", 1);
		public static readonly KeyValuePair<string, int?> RX = new KeyValuePair<string, int?>("RX", 2);
		/// <summary>
		/// TXRX holds 3, which is the bitwise OR of TX's 1 and RX's 2.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TXRX = new KeyValuePair<string, int?>("TXRX", 3);
    }
}
