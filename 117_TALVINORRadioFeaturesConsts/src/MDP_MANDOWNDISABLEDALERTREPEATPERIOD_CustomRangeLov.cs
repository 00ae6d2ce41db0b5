/*
 * Defines the STR_DISABLED entry for this setting with the stored value 9, not 0 as in similar
 * classes.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MDP_MANDOWNDISABLEDALERTREPEATPERIOD_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_DISABLED = new System.Collections.Generic.KeyValuePair<string, int?>("STR_DISABLED", 9);
    }
}
