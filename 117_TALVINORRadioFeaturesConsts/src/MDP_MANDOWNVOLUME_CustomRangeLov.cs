/*
 * Defines STR_AUTO as the one named entry for this setting, stored as 0 in its nullable int value.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MDP_MANDOWNVOLUME_CustomRangeLov
    {
        // CP String "Auto"
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_AUTO = new System.Collections.Generic.KeyValuePair<string, int?>("STR_AUTO", 0);
    }
}
