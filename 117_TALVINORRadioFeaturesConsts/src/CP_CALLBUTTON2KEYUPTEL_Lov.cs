/*
 * Two read-only name/value pairs. ADDRESSSEND holds 0 and NONE holds 65535, so a check for zero
 * finds ADDRESSSEND.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_CALLBUTTON2KEYUPTEL_Lov
    {
        public static readonly KeyValuePair<string, int?> ADDRESSSEND = new KeyValuePair<string, int?>("ADDRESSSEND", 0);
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 65535);
    }
}
