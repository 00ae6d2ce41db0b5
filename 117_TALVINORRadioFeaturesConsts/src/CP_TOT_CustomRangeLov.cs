/*
 * Defines the infinite entry under the key INFINITE_SYMBOL rather than INFINITE, with the stored
 * value 0.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_TOT_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> Infinite = new System.Collections.Generic.KeyValuePair<string, int?>("INFINITE_SYMBOL", 0);
    }
}
