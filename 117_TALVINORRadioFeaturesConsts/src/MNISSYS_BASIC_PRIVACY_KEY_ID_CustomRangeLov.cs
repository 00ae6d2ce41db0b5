/*
 * Defines the NONE entry for this setting, a KeyValuePair whose stored value is 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class MNISSYS_BASIC_PRIVACY_KEY_ID_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> NONE = new System.Collections.Generic.KeyValuePair<string, int?>("NONE", 0);
    }
}
