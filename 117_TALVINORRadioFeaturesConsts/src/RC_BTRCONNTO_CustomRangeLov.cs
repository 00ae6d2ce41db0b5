/*
 * Defines two special entries for one setting: STR_DISABLED is stored as 0 and INFINITE is stored
 * as 0x1F, which is 31.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_BTRCONNTO_CustomRangeLov
    {
        //Disabled
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_DISABLED = new System.Collections.Generic.KeyValuePair<string, int?>("STR_DISABLED", 0);
        //Infinite
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> Infinite = new System.Collections.Generic.KeyValuePair<string, int?>("INFINITE", 0x1F);
    }
}
