/*
 * Network equipment types as name/number pairs numbered 0 to 2 without gaps, with NONMSIDMR3
 * taking 0.
 */
using System;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3SYS_FNETYPE_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> NONMSIDMR3 = new System.Collections.Generic.KeyValuePair<string, int?>("NONMSIDMR3",0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DMREMERALD = new System.Collections.Generic.KeyValuePair<string, int?>("DMREMERALD", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PCCEMERALD = new System.Collections.Generic.KeyValuePair<string, int?>("PCCEMERALD", 2);
    }
}
