/*
 * Pairs NONE with 0 and RANDOM with 0xFFFF, which is 65535 with all sixteen low bits set.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_ENHCPRVCYIT_Lov
    {
        public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        public static readonly KeyValuePair<string, int?> RANDOM = new KeyValuePair<string, int?>("RANDOM", 0xFFFF);
    }
}
