/*
 * A lone read-only pair maps the string "NONE" to the value 0.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_DIGSYSITEMTYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
    }
}
