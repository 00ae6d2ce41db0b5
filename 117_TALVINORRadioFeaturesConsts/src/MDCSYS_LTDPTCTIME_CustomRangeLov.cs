/*
 * Defines the INFINITE entry for this setting, a KeyValuePair whose stored value is 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MDCSYS_LTDPTCTIME_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> Infinite = new System.Collections.Generic.KeyValuePair<string, int?>("INFINITE", 0);
    }
}
