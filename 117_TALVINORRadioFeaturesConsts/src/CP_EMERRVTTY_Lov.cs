/*
 * Two read-only name/value pairs: SELECTEDCHANNEL maps to 0 and REVERTCHANNEL to 1, with keys
 * equal to the field names.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_EMERRVTTY_Lov
    {
        public static readonly KeyValuePair<string, int?> SELECTEDCHANNEL = new KeyValuePair<string, int?>("SELECTEDCHANNEL", 0);
		public static readonly KeyValuePair<string, int?> REVERTCHANNEL = new KeyValuePair<string, int?>("REVERTCHANNEL", 1);
    }
}
