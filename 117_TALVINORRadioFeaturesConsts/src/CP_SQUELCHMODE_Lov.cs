/*
 * Four read-only name/value pairs valued 0 to 3 in declaration order, with CSQ taking 0.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_SQUELCHMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> CSQ = new KeyValuePair<string, int?>("CSQ", 0);
		public static readonly KeyValuePair<string, int?> TONE = new KeyValuePair<string, int?>("TONE", 1);
		public static readonly KeyValuePair<string, int?> PL = new KeyValuePair<string, int?>("PL", 2);
		/// <summary>
		/// PLTONE holds 3, which is the bitwise OR of TONE's 1 and PL's 2.
		/// </summary>
		public static readonly KeyValuePair<string, int?> PLTONE = new KeyValuePair<string, int?>("PLTONE", 3);
    }
}
