/*
 * Defines the infinite entry under the key INFINITY, not INFINITE, with the stored value 0xFF,
 * which is 255.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_PASSWORDTHRESHOLD_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> Infinite = new System.Collections.Generic.KeyValuePair<string, int?>("INFINITY", 0xFF);
    }
}
