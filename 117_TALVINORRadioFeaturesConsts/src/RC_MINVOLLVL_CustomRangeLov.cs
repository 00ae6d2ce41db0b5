/*
 * Defines the MUTED entry as -128, the smallest value a signed byte can hold.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class RC_MINVOLLVL_CustomRangeLov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> MUTED = new System.Collections.Generic.KeyValuePair<string,int?>("MUTED", -128);
    }
}
