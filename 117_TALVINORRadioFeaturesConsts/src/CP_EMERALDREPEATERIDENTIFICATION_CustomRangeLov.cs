/*
 * Defines the STR_DISABLED entry for this setting with the stored value 0xFF, which is 255, rather
 * than 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_EMERALDREPEATERIDENTIFICATION_CustomRangeLov
    {
        //Disabled
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_DISABLED = new System.Collections.Generic.KeyValuePair<string, int?>("STR_DISABLED", 0xFF);
    }
}
