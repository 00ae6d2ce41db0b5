/*
 * A single read-only pair whose key is "ADDRESSSEND" and whose value is 0.
 */
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_PTTKEYUPTELITEM_Lov
    {
        public static readonly KeyValuePair<string, int?> ADDRESSSEND = new KeyValuePair<string, int?>("ADDRESSSEND", 0);
    }
}
