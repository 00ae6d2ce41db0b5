/*
 * Defines the STR_DISABLED entry for the third port setting, stored as 0 in a KeyValuePair.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MNISNW_USER_DEFINED_PORT3_CustomRangeLov
    {
        // CP String "Disabled"
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_DISABLED = new System.Collections.Generic.KeyValuePair<string, int?>("STR_DISABLED", 0);
    }
}
