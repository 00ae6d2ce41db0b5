/*
 * Defines the STR_DISABLED entry for the first UDP port setting, stored as 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class NETSET_PROGUDPSRCDSTPORT1_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_DISABLED = new System.Collections.Generic.KeyValuePair<string, int?>("STR_DISABLED", 0);
    }
}
