/*
 * Defines the STR_DISABLED entry for this setting, pairing that display key with the stored value
 * 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class SURC_SENSORINITIALIZATIONDELAY_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> STR_DISABLED = new System.Collections.Generic.KeyValuePair<string, int?>("STR_DISABLED", 0);
    }
}
