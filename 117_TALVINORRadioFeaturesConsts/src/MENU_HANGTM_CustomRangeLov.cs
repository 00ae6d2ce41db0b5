/*
 * Defines the INFINITE entry for this setting, a KeyValuePair whose stored value is 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MENU_HANGTM_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> INFINITE = new System.Collections.Generic.KeyValuePair<string, int?>("INFINITE", 0);
    }
}
