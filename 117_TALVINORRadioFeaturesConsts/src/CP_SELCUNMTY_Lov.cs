/*
 * Two read-only name/value pairs, AND valued 0 and OR valued 1, whose keys are the strings "AND"
 * and "OR".
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_SELCUNMTY_Lov
    {
        public static readonly KeyValuePair<string, int?> AND = new KeyValuePair<string, int?>("AND", 0);
		public static readonly KeyValuePair<string, int?> OR = new KeyValuePair<string, int?>("OR", 1);
    }
}
