/*
 * Defines the INFINITE entry for this setting, so a stored value of 0 here stands for infinite.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class SURC_EMERGENCYALARMTONEDURATION_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> Infinite = new System.Collections.Generic.KeyValuePair<string, int?>("INFINITE", 0); //Using a default 0 for infinite value
    }
}
