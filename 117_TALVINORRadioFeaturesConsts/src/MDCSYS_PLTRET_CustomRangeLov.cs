/*
 * Defines the INFINITE entry for this setting with the stored value 15 rather than 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MDCSYS_PLTRET_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> Infinite = new System.Collections.Generic.KeyValuePair<string, int?>("INFINITE", 15);
    }
}
