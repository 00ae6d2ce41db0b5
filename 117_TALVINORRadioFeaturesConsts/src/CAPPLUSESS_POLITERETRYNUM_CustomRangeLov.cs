/*
 * Defines the INFINITE entry for this setting with the stored value 0xF, which is 15, rather than
 * 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CAPPLUSESS_POLITERETRYNUM_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> Infinite = new System.Collections.Generic.KeyValuePair<string, int?>("INFINITE", 0xF);
    }
}
