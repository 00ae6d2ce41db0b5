/*
 * Defines the DEFAULT entry for this setting as a KeyValuePair with the stored value 16.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3CHAN_COLORCODE_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DEFAULT = new System.Collections.Generic.KeyValuePair<string, int?>("DEFAULT", 16);
    }
}
