/*
 * Two read-only name/value pairs, STRAPPED mapped to 0 and SELECTABLE to 1, set once when the
 * static class is initialized.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_ASTROTGSELTY_Lov
    {
        public static readonly KeyValuePair<string, int?> STRAPPED = new KeyValuePair<string, int?>("STRAPPED", 0);
		public static readonly KeyValuePair<string, int?> SELECTABLE = new KeyValuePair<string, int?>("SELECTABLE", 1);
    }
}
