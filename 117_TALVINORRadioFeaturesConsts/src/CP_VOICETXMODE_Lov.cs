/*
 * Two read-only name/value pairs, ANALOGNONASTRO as 0 and DIGITALASTRO as 1, each keyed by a
 * string equal to its field name.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_VOICETXMODE_Lov
    {
        public static readonly KeyValuePair<string, int?> ANALOGNONASTRO = new KeyValuePair<string, int?>("ANALOGNONASTRO", 0);
		public static readonly KeyValuePair<string, int?> DIGITALASTRO = new KeyValuePair<string, int?>("DIGITALASTRO", 1);
    }
}
