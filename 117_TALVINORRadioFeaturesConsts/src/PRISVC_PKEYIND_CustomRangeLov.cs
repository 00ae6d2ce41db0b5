/*
 * Defines the ID_BLANK_VALUE entry for this setting, storing 0 to mark it blank.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class PRISVC_PKEYIND_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> ID_BLANK_VALUE = new System.Collections.Generic.KeyValuePair<string, int?>("ID_BLANK_VALUE", 0);
    }
}
