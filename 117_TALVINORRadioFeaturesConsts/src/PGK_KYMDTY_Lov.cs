/*
 * Defines four mode keys with consecutive codes 0 to 3, with NONE as 0. DGTLCONV6PT25 is 1,
 * DGTLCONVCAPPLUS is 2 and PHONECALLMODE is 3, so code order follows declaration order.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class PGK_KYMDTY_Lov
    {
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> NONE = new System.Collections.Generic.KeyValuePair<string, int?>("NONE", 0);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DGTLCONV6PT25 = new System.Collections.Generic.KeyValuePair<string, int?>("DGTLCONV6PT25", 1);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> DGTLCONVCAPPLUS = new System.Collections.Generic.KeyValuePair<string, int?>("DGTLCONVCAPPLUS", 2);
        public static readonly System.Collections.Generic.KeyValuePair<string, int?> PHONECALLMODE = new System.Collections.Generic.KeyValuePair<string, int?>("PHONECALLMODE", 3);
    }
}
