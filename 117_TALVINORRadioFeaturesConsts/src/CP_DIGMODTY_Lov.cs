/*
 * Three read-only name/value pairs, C4FM, CQPSK and WIDE, valued 0, 1 and 2 in declaration order.
 * The keys match the field names.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_DIGMODTY_Lov
    {
        public static readonly KeyValuePair<string, int?> C4FM = new KeyValuePair<string, int?>("C4FM", 0);
		public static readonly KeyValuePair<string, int?> CQPSK = new KeyValuePair<string, int?>("CQPSK", 1);
		public static readonly KeyValuePair<string, int?> WIDE = new KeyValuePair<string, int?>("WIDE", 2);
    }
}
