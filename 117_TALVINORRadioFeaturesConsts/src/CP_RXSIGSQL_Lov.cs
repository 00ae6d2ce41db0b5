/*
 * Pairs AND with 0 and OR with 1, and each key string matches its field name exactly.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_RXSIGSQL_Lov
    {
        public static readonly KeyValuePair<string, int?> AND = new KeyValuePair<string, int?>("AND", 0);
        public static readonly KeyValuePair<string, int?> OR = new KeyValuePair<string, int?>("OR", 1);
    }
}
