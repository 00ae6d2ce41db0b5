/*
 * Two read-only name/value pairs, MANUAL as 0 and AUTOMATIC as 1. Each key string matches its
 * field name.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_RACTY_Lov
    {
        public static readonly KeyValuePair<string, int?> MANUAL = new KeyValuePair<string, int?>("MANUAL", 0);
		public static readonly KeyValuePair<string, int?> AUTOMATIC = new KeyValuePair<string, int?>("AUTOMATIC", 1);
    }
}
