/*
 * Maps STDUNMUTESTDMUTE to 0. The other two keys carry null as their value, so a lookup by value
 * finds two entries for null and cannot tell them apart.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class CP_UNMUTETYPE_Lov
    {
        public static readonly KeyValuePair<string, int?> STDUNMUTESTDMUTE = new KeyValuePair<string, int?>("STDUNMUTESTDMUTE", 0);
        public static readonly KeyValuePair<string, int?> ANDUNMUTESTDMUTE = new KeyValuePair<string, int?>("ANDUNMUTESTDMUTE", null);
        public static readonly KeyValuePair<string, int?> ANDUNMUTEORMUTE = new KeyValuePair<string, int?>("ANDUNMUTEORMUTE", null);
    }
}
