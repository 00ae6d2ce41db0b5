/*
 * Two read-only name/value pairs: NONE at 0 and CNV_SYS_CMP_TYPE at 3868, each keyed by its field
 * name.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_SINGLETONESYSITEMTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> CNV_SYS_CMP_TYPE = new KeyValuePair<string, int?>("CNV_SYS_CMP_TYPE", 3868);
    }
}
