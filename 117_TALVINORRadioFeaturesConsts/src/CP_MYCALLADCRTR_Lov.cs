/*
 * Pairs four keys with codes 0 to 2. ALWAYS and POLITE both hold 0, so when a value is mapped back
 * to a key, only the key string tells those two apart.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_MYCALLADCRTR_Lov
    {
        public static readonly KeyValuePair<string, int?> ALWAYS = new KeyValuePair<string, int?>("ALWAYS", 0);
        public static readonly KeyValuePair<string, int?> POLITE = new KeyValuePair<string, int?>("POLITE", 0);
        public static readonly KeyValuePair<string, int?> FOLLOW_ADMIT_CRITERIA = new KeyValuePair<string, int?>("FOLLOW_ADMIT_CRITERIA", 1);
        public static readonly KeyValuePair<string, int?> TRANSMITTER_INTERRUPT = new KeyValuePair<string, int?>("TRANSMITTER_INTERRUPT", 2);
    }
}
